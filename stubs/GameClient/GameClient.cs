// Stands in for the game client: a Mirror client with typed commands (connect, join a room with a uid, call a
// [Command] of a spawned object by name with arguments) that prints the match answers, spawns, SyncVar changes and
// RPCs it receives. Run its commands and frames on the player loop's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Battle;
using Mirror;
using UnityEngine;

namespace GameClientStandIn
{
    public class GameClient
    {
        /// <summary>The objects a spawn message can name (its assetId) and the components they carry.</summary>
        static readonly Dictionary<uint, string[]> s_prefabs = new Dictionary<uint, string[]>
        {
            { 1, new[] { "BattleRoomNetworkEntity" } }, // BattleRoomManager.RoomAssetId
            { 20, new[] { "NpcNetworkEntity" } }, // JalveDex.Npc.AssetId
        };

        static readonly MethodInfo s_invoke = typeof(NetworkBehaviour).GetMethod("Invoke", BindingFlags.Instance | BindingFlags.NonPublic);

        readonly TextWriter m_out;
        readonly Dictionary<string, string> m_syncVars = new Dictionary<string, string>();
        readonly HashSet<uint> m_spawned = new HashSet<uint>();

        /// <summary>The match answers received, oldest first.</summary>
        public readonly List<ClientMatchMessage> MatchAnswers = new List<ClientMatchMessage>();

        public GameClient(TextWriter output) => m_out = output;

        /// <summary>
        /// connect [host:port] | join roomId uid | cmd name [args...] | disconnect
        /// </summary>
        public void Command(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0])
            {
                case "connect":
                    string[] addr = (words.Length > 1 ? words[1] : "127.0.0.1:7777").Split(':');
                    Connect(addr[0], int.Parse(addr[1]));
                    break;
                case "join":
                    NetworkClient.Send(new ServerMatchMessage { serverMatchOperation = ServerMatchOperation.Join, matchId = words[1], uid = long.Parse(words[2]) });
                    break;
                case "cmd":
                    SendCommand(words[1], words.Skip(2).ToArray());
                    break;
                case "disconnect":
                    NetworkClient.Disconnect();
                    break;
                default:
                    throw new ArgumentException("commands: connect [host:port] | join roomId uid | cmd name [args...] | disconnect");
            }
        }

        void Connect(string host, int port)
        {
            NetworkClient.OnConnectedEvent = () => m_out.WriteLine($"[GameClient] connected to {host}:{port}");
            NetworkClient.OnDisconnectedEvent = () => m_out.WriteLine("[GameClient] disconnected");
            foreach (var prefab in s_prefabs)
            {
                uint assetId = prefab.Key;
                NetworkClient.RegisterSpawnHandler(assetId, msg => Spawn(assetId, msg), go => UnityEngine.Object.Destroy(go));
            }
            NetworkClient.Connect(host, port);
            NetworkClient.RegisterHandler<ClientMatchMessage>(msg =>
            {
                MatchAnswers.Add(msg);
                m_out.WriteLine($"[GameClient] match {msg.clientMatchOperation} room={msg.matchId} {msg.errorMessage}");
                // in the room: ready for its objects
                if (msg.clientMatchOperation == ClientMatchOperation.Joined && !NetworkClient.ready) NetworkClient.Ready();
            });
            NetworkClient.RegisterHandler<RpcMessage>(OnRpc);
        }

        static GameObject Spawn(uint assetId, SpawnMessage msg)
        {
            var go = new GameObject($"asset{assetId}");
            go.AddComponent<NetworkIdentity>().assetId = assetId;
            foreach (string typeName in s_prefabs[assetId])
            {
                Type type = typeof(ServerMatchMessage).Assembly.GetType(typeName);
                if (type != null) go.AddComponent(type);
            }
            return go;
        }

        void OnRpc(RpcMessage msg)
        {
            if (!NetworkClient.spawned.TryGetValue(msg.netId, out NetworkIdentity identity) || identity == null || msg.componentIndex >= identity.NetworkBehaviours.Length) return;
            NetworkBehaviour component = identity.NetworkBehaviours[msg.componentIndex];
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => (m.IsDefined(typeof(ClientRpcAttribute)) || m.IsDefined(typeof(TargetRpcAttribute))) && NetworkMessages.GetId(m.Name) == msg.functionHash);
            m_out.WriteLine($"[GameClient] rpc {component.GetType().Name}.{method?.Name ?? msg.functionHash.ToString()} netId={msg.netId}");
            s_invoke.Invoke(component, new object[] { msg.functionHash, typeof(ClientRpcAttribute), msg.payload, null, typeof(TargetRpcAttribute) });
        }

        void SendCommand(string name, string[] args)
        {
            IEnumerable<NetworkIdentity> identities = NetworkClient.spawned.Values.Where(i => i != null).OrderByDescending(i => i.isLocalPlayer);
            foreach (NetworkBehaviour component in identities.SelectMany(i => i.NetworkBehaviours))
            {
                MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null || !method.IsDefined(typeof(CommandAttribute))) continue;
                // the sender parameter stays null; on a client, calling a [Command] sends it to the server
                int next = 0;
                object[] values = method.GetParameters().Select(p => typeof(NetworkConnection).IsAssignableFrom(p.ParameterType) ? null
                    : next < args.Length ? Parse(args[next++], p.ParameterType) : p.DefaultValue).ToArray();
                method.Invoke(component, values);
                m_out.WriteLine($"[GameClient] cmd {component.GetType().Name}.{name}({string.Join(", ", values)}) netId={component.netId}");
                return;
            }
            m_out.WriteLine($"[GameClient] no spawned object has a [Command] {name}");
        }

        static object Parse(string text, Type type) =>
            type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>After each frame: prints the objects spawned and gone, and the SyncVars that changed.</summary>
        public void AfterFrame()
        {
            foreach (var pair in NetworkClient.spawned)
            {
                if (pair.Value == null) continue;
                if (m_spawned.Add(pair.Key))
                    m_out.WriteLine($"[GameClient] spawn netId={pair.Key} {string.Join(",", pair.Value.NetworkBehaviours.Select(b => b.GetType().Name))}{(pair.Value.isLocalPlayer ? " (local player)" : "")}");
                foreach (NetworkBehaviour component in pair.Value.NetworkBehaviours)
                {
                    foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.IsDefined(typeof(SyncVarAttribute))))
                    {
                        string key = $"{pair.Key}.{component.GetType().Name}.{field.Name}";
                        string value = Format(field.GetValue(component));
                        if (m_syncVars.TryGetValue(key, out string old) && old == value) continue;
                        m_syncVars[key] = value;
                        m_out.WriteLine($"[GameClient] syncvar netId={pair.Key} {component.GetType().Name}.{field.Name} = {value}");
                    }
                }
            }
            foreach (uint netId in m_spawned.Where(id => !NetworkClient.spawned.ContainsKey(id)).ToArray())
            {
                m_spawned.Remove(netId);
                m_out.WriteLine($"[GameClient] unspawn netId={netId}");
            }
        }

        static string Format(object value) =>
            value is System.Collections.IEnumerable list && !(value is string) ? "[" + string.Join(", ", list.Cast<object>()) + "]" : value?.ToString() ?? "null";
    }
}
