// Stands in for the battle manager's process: `dotnet run --project stubs/BattleMgr -- [host:port]` (default
// 127.0.0.1:50052), then typed commands on standard input (see BattleMgrService.Command).
using System;
using System.Threading.Tasks;

namespace BattleMgrStandIn
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            string[] addr = (args.Length > 0 ? args[0] : "127.0.0.1:50052").Split(':');
            var service = new BattleMgrService(Console.Out);
            service.Start(addr[0], int.Parse(addr[1]));
            Console.WriteLine("commands: ping | create roomId [maxUser [uid ...] [level=N] [partner=N] [team=N]] | userroom | info roomId | remove roomId [opCode] | saves | quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try { await service.Command(line); }
                catch (Exception e) { Console.WriteLine("[BattleMgr] " + e.Message); }
            }
            await service.StopAsync();
        }
    }
}
