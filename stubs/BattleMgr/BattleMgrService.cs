// Stands in for the battle manager: the pb.BattleMgrApi server a battle server registers with (each call it gets is
// printed, a run's result and its players' settlement on lines of their own, the saves it receives are kept and handed
// back with the next room created for that player), and the typed commands that call the registered battle server's
// pb.BattleApi: ping, create, userroom, info, remove.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle.Grpc;
using Google.Protobuf;
using Grpc.Core;

namespace BattleMgrStandIn
{
    public class BattleMgrService : BattleMgrApi.BattleMgrApiBase
    {
        readonly TextWriter m_out;
        readonly TaskCompletionSource<SSRegisterBattleReq> m_registered = new TaskCompletionSource<SSRegisterBattleReq>(TaskCreationOptions.RunContinuationsAsynchronously);
        Server m_server;
        Channel m_battleChannel;
        BattleApi.BattleApiClient m_battle;

        /// <summary>Every call received, in order: "method {json}".</summary>
        public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();
        /// <summary>The last save received per player uid.</summary>
        public readonly ConcurrentDictionary<long, SSSyncBattleStoreReq> Saves = new ConcurrentDictionary<long, SSSyncBattleStoreReq>();

        public BattleMgrService(TextWriter output) => m_out = output;

        public Task<SSRegisterBattleReq> Registered => m_registered.Task;

        /// <summary>Listens on host:port (port 0 picks a free one) and returns the bound port.</summary>
        public int Start(string host, int port)
        {
            m_server = new Server { Services = { BattleMgrApi.BindService(this) } };
            m_server.Ports.Add(new ServerPort(host, port, ServerCredentials.Insecure));
            m_server.Start();
            foreach (ServerPort bound in m_server.Ports) port = bound.BoundPort;
            m_out.WriteLine($"[BattleMgr] listening on {host}:{port}");
            return port;
        }

        public async Task StopAsync()
        {
            if (m_battleChannel != null) await m_battleChannel.ShutdownAsync();
            if (m_server != null) await m_server.KillAsync();
        }

        Task<SSCommonRes> Got(string method, IMessage request)
        {
            string line = $"{method} {request}";
            Calls.Enqueue(line);
            m_out.WriteLine("[BattleMgr] <- " + line);
            return Task.FromResult(new SSCommonRes { Code = 0, Message = "Success" });
        }

        public override Task<SSCommonRes> SSRegisterBattle(SSRegisterBattleReq request, ServerCallContext context)
        {
            m_battleChannel?.ShutdownAsync();
            m_battleChannel = new Channel(request.GrpcAddr, ChannelCredentials.Insecure);
            m_battle = new BattleApi.BattleApiClient(m_battleChannel);
            m_registered.TrySetResult(request);
            return Got(nameof(SSRegisterBattle), request);
        }

        public override Task<SSCommonRes> SSSyncBattleStore(SSSyncBattleStoreReq request, ServerCallContext context)
        {
            Saves[request.Uid] = request;
            return Got(nameof(SSSyncBattleStore), request);
        }

        public override Task<SSCommonRes> SSSyncBattleCreateRoom(SSBattleCreateRoomRes request, ServerCallContext context) => Got(nameof(SSSyncBattleCreateRoom), request);
        public override Task<SSCommonRes> SSSyncRoomInfo(SSSyncRoomInfoReq request, ServerCallContext context) => Got(nameof(SSSyncRoomInfo), request);
        public override Task<SSCommonRes> SSSyncAllRoomInfo(SSSyncAllRoomInfoReq request, ServerCallContext context) => Got(nameof(SSSyncAllRoomInfo), request);

        public override Task<SSCommonRes> SSSyncRoomResultInfo(SSSyncRoomResultInfoReq request, ServerCallContext context)
        {
            m_out.WriteLine($"[BattleMgr] room {request.RoomId} result: is_win={request.IsWin}, rooms {request.FinishNum}/{request.MaxRoomNum}, "
                + $"bosses {request.BossClearCount}, {request.PlayingTime} s, players {string.Join(",", request.Players.Select(p => p.Uid))}");
            return Got(nameof(SSSyncRoomResultInfo), request);
        }

        public override Task<SSCommonRes> SSSyncRoomGameOverInfo(SSSyncRoomGameOverInfoReq request, ServerCallContext context)
        {
            // every field of the settlement, zeros too
            var format = new JsonFormatter(JsonFormatter.Settings.Default.WithFormatDefaultValues(true));
            foreach (var player in request.Players) m_out.WriteLine($"[BattleMgr] room {request.RoomId} settlement of {player.Uid}: {format.Format(player)}");
            return Got(nameof(SSSyncRoomGameOverInfo), request);
        }

        public override Task<SSCommonRes> SSBattleStartCostEnergy(SSBattleStartCostEnergyReq request, ServerCallContext context) => Got(nameof(SSBattleStartCostEnergy), request);
        public override Task<SSCommonRes> SSBattleRemoveRoom(SSBattleRemoveRoomReq request, ServerCallContext context) => Got(nameof(SSBattleRemoveRoom), request);
        public override Task<SSCommonRes> SSOnUserLogin(SSOnUserLoginReq request, ServerCallContext context) => Got(nameof(SSOnUserLogin), request);
        public override Task<SSCommonRes> SSBattleUpdateItem(SSBattleUpdateItemReq request, ServerCallContext context) => Got(nameof(SSBattleUpdateItem), request);

        /// <summary>
        /// Runs one typed command against the registered battle server and returns its answer:
        /// ping | create roomId [maxUser [uid ...] [level=N] [partner=N] [team=N]] | userroom | info roomId | remove roomId [opCode] | saves
        /// </summary>
        public async Task<IMessage> Command(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return null;
            if (words[0] == "saves")
            {
                foreach (var save in Saves.Values) m_out.WriteLine("[BattleMgr] save " + save);
                return null;
            }
            if (m_battle == null) throw new InvalidOperationException("no battle server has registered yet");
            DateTime deadline = DateTime.UtcNow.AddSeconds(5);
            IMessage res;
            switch (words[0])
            {
                case "ping":
                    res = await m_battle.SSPingAsync(new SSPingReq { ServerId = 1, Ts = DateTimeOffset.UtcNow.ToUnixTimeSeconds() }, deadline: deadline);
                    break;
                case "create":
                    var create = new SSCreateRoomReq { RoomId = words[1], LevelId = 1, RoomName = words[1], MaxUser = words.Length > 2 ? int.Parse(words[2]) : 1 };
                    int partnerId = 0;
                    for (int i = 3; i < words.Length; i++)
                    {
                        // level=N: the room's level (1 by default); partner=N: the players' partner (none by default);
                        // team=N: the room's team mode (1: a trial run, saved and continued; 0 by default)
                        if (words[i].StartsWith("level=")) create.LevelId = int.Parse(words[i].Substring(6));
                        else if (words[i].StartsWith("partner=")) partnerId = int.Parse(words[i].Substring(8));
                        else if (words[i].StartsWith("team=")) create.TeamMode = int.Parse(words[i].Substring(5));
                        else create.Players.Add(new RoomPlayer { Uid = long.Parse(words[i]) });
                    }
                    foreach (var player in create.Players) player.PartnerId = partnerId;
                    if (create.Players.Count > 0) create.Creator = create.Players[0].Uid;
                    // The creator's last save goes back with the room, which continues the run from it.
                    if (create.Players.Count > 0 && Saves.TryGetValue(create.Creator, out var save)) create.BattleStoreData = save.StoreData;
                    res = await m_battle.SSCreateRoomAsync(create, deadline: deadline);
                    break;
                case "userroom":
                    res = await m_battle.SSUserRoomInfoAsync(new SSRoomUserInfoRes(), deadline: deadline);
                    break;
                case "info":
                    res = await m_battle.SSGetRoomInfoAsync(new SSGetRoomInfoReq { RoomId = words[1] }, deadline: deadline);
                    break;
                case "remove":
                    res = await m_battle.SSRemoveRoomAsync(new SSRemoveRoomReq { RoomId = words[1], OpCode = words.Length > 2 ? int.Parse(words[2]) : 0 }, deadline: deadline);
                    break;
                default:
                    throw new ArgumentException("commands: ping | create roomId [maxUser [uid ...] [level=N] [partner=N] [team=N]] | userroom | info roomId | remove roomId [opCode] | saves");
            }
            m_out.WriteLine($"[BattleMgr] -> {words[0]}: {res}");
            return res;
        }
    }
}
