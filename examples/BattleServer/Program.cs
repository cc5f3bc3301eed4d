// Unity's part of the battle server: the server scene's object (Battle.Server.BattleServer) and the player loop at
// 60 frames a second, until "quit" on standard input (or the process is stopped). The command line reaches ConfigManager as Unity's would:
// dotnet run --project examples/BattleServer -- --battlemgraddr=127.0.0.1:50052 --grpcaddr=127.0.0.1:50051
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Battle.Server;
using UnityEngine;

namespace BattleServerExample
{
    public static class Program
    {
        static volatile bool s_quit;

        public static void Main()
        {
            Task.Run(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    if (line.Trim() == "quit") s_quit = true;
            });

            new GameObject("BattleServer").AddComponent<BattleServer>();
            const float frame = 1f / 60f;
            var clock = Stopwatch.StartNew();
            for (long n = 1; !s_quit; n++)
            {
                PlayerLoop.RunFrame(frame);
                int wait = (int)(n * frame * 1000 - clock.ElapsedMilliseconds);
                if (wait > 0) Thread.Sleep(wait);
            }
            Application.Quit();
        }
    }
}
