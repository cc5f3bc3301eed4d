/*
 * Starts the FairyGUI client once and checks what it shows and loads: the start screen and its
 * Start button, rows of the config tables, a protocol message round trip, and the socket. The
 * socket test covers its outgoing heartbeat and its dispatch of incoming frames to handlers.
 * Launch guards a static flag, so every test in the class shares one launched client. The
 * "PlayerLoop" collection keeps these tests from running in parallel with others that drive
 * frames.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using conf;
using dllstream;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>
/// The FairyGUI client from its launch step: loads, the start screen, its Start button, the config tables.
/// </summary>
[Collection("PlayerLoop")]
public class FuiClientTests
{
    /// <summary>
    /// Static, so it survives across test instances and the launch objects are created once per
    /// run.
    /// </summary>
    static bool started;

    /// <summary>
    /// Launches the client once (as the app's launch step does) and runs frames until the loads are done.
    /// </summary>
    public static void Launch()
    {
        if (started) return;
        started = true;
        new GameObject("AppUpdate").AddComponent<AppUpdate>();
        // Five frames let the start-up loads finish before any test reads the UI or the config.
        PlayerLoop.Run(5);
    }

    [Fact]
    public void StartShowsStartUIAndItsButtonOpensTetris()
    {
        Launch();
        UIMgr.CloseUI(TUi.EID.TETRIS_LOST);
        // Earlier tests may have opened these screens, so closing them makes START the top screen
        // whatever order the tests run in.
        UIMgr.CloseUI(TUi.EID.TETRIS);
        Assert.Equal(TUi.EID.START, UIMgr.GetTopId());
        Assert.True(UIMgr.GetUI(TUi.EID.START).onStage);

        // Calling the click delegate directly stands in for a user pressing the button.
        UIMgr.GetUI(TUi.EID.START).GetChild("StartBtn").onClick.Call();

        Assert.Equal(TUi.EID.TETRIS, UIMgr.GetTopId());
        Assert.NotNull(UIMgr.GetUI(TUi.EID.TETRIS).GetChild("blockBox"));
    }

    [Fact]
    public void ConfigRowsAreReadThroughTheIndex()
    {
        Launch();
        TUi row = Config.TUi.GetData((int)TUi.EID.TETRIS_LOST);
        Assert.Equal("Tetris", row.Package);
        Assert.Equal("TetrisLostUI", row.Clazz);
        Assert.Equal(TUi.EID.TETRIS_LOST, row.Eid);
        // An id with no row gives null rather than throwing.
        Assert.Null(Config.TUi.GetData(999));
        Assert.Equal(6, Config.TSound.GetKeys().Count);
    }

    [Fact]
    public void ServerListMessageDecodesAsItWasSent()
    {
        var msg = new proto.PSGetServer { Page = 2, PageAll = -7 };
        // The negative page count, the 2^40 id and the non-ASCII path check sign, 64-bit width and
        // text encoding in the round trip.
        msg.Servers.Add(new proto.TServer { Id = 1L << 40, Path = "路径" });
        byte[] buf = msg.Marshal(VarData.Create()).GetBuf();

        // Unmarshal picks the message type from the id alone, so the cast must match what GetId
        // returned.
        var back = (proto.PSGetServer)proto.ProtoInit.Unmarshal(msg.GetId(), buf);

        Assert.Equal(-7, back.PageAll);
        Assert.Equal(1L << 40, back.Servers[0].Id);
        Assert.Equal("路径", back.Servers[0].Path);
    }

    [Fact]
    public void SocketSendsTheHeartbeatAndHandsDecodedMessagesToHandlers()
    {
        Launch();
        // Port 0 lets the OS pick a free port, read back later from LocalEndpoint.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        var serve = Task.Run(() =>
        {
            using var client = server.AcceptTcpClient();
            var reader = new BinaryReader(client.GetStream());
            var writer = new BinaryWriter(client.GetStream());
            // A frame is a length (covering the 4-byte id plus the body), then the id, then the
            // body. BinaryReader reads these little-endian, and the first frame's id is what the
            // task returns.
            int len = reader.ReadInt32();
            uint id = reader.ReadUInt32();
            reader.ReadBytes(len - 4);
            byte[] msg = new proto.PSLinkMessage { LinkId = 7, MsgData = new byte[] { 1, 2 } }.Marshal(VarData.Create()).GetBuf();
            writer.Write(4 + msg.Length);
            writer.Write((uint)proto.ProtoId.PSLinkMessage);
            writer.Write(msg);
            // Keeps the connection open briefly so the client reads the reply before the socket is
            // disposed.
            Thread.Sleep(200);
            return id;
        });
        object got = null;
        SocketMgr.AddHandler((uint)proto.ProtoId.PSLinkMessage, (id, data) => got = data);

        Assert.True(SocketMgr.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, null));
        for (int i = 0; i < 1000 && got == null; i++)
        {
            // The handler runs during frames, so the loop pumps up to 1000 frames with 1 ms pauses
            // until it fires.
            PlayerLoop.RunFrame(1 / 60f);
            Thread.Sleep(1);
        }
        SocketMgr.Close(false);
        server.Stop();

        // The first frame the client sent on its own must be the heartbeat.
        Assert.Equal((uint)proto.ProtoId.PCGameHeart, serve.Result);
        Assert.Equal(7, ((proto.PSLinkMessage)got).LinkId);
        Assert.Equal(new byte[] { 1, 2 }, ((proto.PSLinkMessage)got).MsgData);
    }
}
