// Stands in for the game client's process: `dotnet run --project stubs/GameClient -- [host:port]` connects to the
// battle server's Mirror port (default 127.0.0.1:7777), then runs typed commands (see GameClient.Command) on the
// player loop, 60 frames a second, until "quit".
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace GameClientStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var lines = new ConcurrentQueue<string>();
            lines.Enqueue("connect " + (args.Length > 0 ? args[0] : "127.0.0.1:7777"));
            Task.Run(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Enqueue(line);
                lines.Enqueue("quit");
            });
            Console.WriteLine("commands: " + GameClient.Usage + " | quit");

            // the game's tables: readers of the server's data look rows up (a projectile's config)
            _ = Battle.RpcService.MonoSingleton<Battle.ConfMgr.ConfigManager>.Instance;
            var client = new GameClient(Console.Out);
            while (true)
            {
                while (lines.TryDequeue(out string line))
                {
                    if (line.Trim() == "quit") return;
                    try { client.Command(line); }
                    catch (Exception e) { Console.WriteLine("[GameClient] " + e.Message); }
                }
                PlayerLoop.RunFrame(1f / 60f);
                client.AfterFrame();
                Thread.Sleep(16);
            }
        }
    }
}
