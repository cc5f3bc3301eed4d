/*
 * Checks how ConfigManager builds its settings and loads its tables. Main lets the test assembly
 * run as a program, so a command line reaches ConfigManager. RunSelf launches it and captures the
 * settings Main prints, and the test compares the file's values with command-line overrides. The
 * other tests check that every JSON table's row count matches its loaded dictionary and spot-check
 * lookups.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Battle.ConfMgr;
using Battle.RpcService;
using JalveDex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Run by ConfigFileThenCommandLine as a program of its own, so that its command line is the
        /// one the config reads: starts ConfigManager as the battle server does and prints the
        /// settings.
        /// </summary>
        public static void Main(string[] args)
        {
            // Each setting is printed as name=value, the form the tests search the output for.
            ServerConfig config = MonoSingleton<ConfigManager>.Instance.Config;
            Console.WriteLine($"grpcAddr={config.grpcAddr}");
            Console.WriteLine($"port={config.port}");
            Console.WriteLine($"battleMgrAddr={config.battleMgrAddr}");
            Console.WriteLine($"maxRoom={config.maxRoom}");
        }

        [Fact]
        public void ConfigFileThenCommandLine()
        {
            // A unique temp file keeps concurrent runs apart. Its "m_port" of 7800 is expected
            // back as port=7800.
            string file = Path.Combine(Path.GetTempPath(), $"server_config_{Guid.NewGuid():N}.json");
            File.WriteAllText(file, "{\"grpcAddr\":\"127.0.0.1:50061\",\"battleMgrAddr\":\"127.0.0.1:50062\",\"m_port\":7800,\"maxRoom\":12}");
            try
            {
                string output = RunSelf($"-configpath \"{file}\"");
                Assert.Contains("grpcAddr=127.0.0.1:50061", output);
                Assert.Contains("port=7800", output);
                Assert.Contains("maxRoom=12", output);

                output = RunSelf($"-configpath \"{file}\" --port=7777 -grpcaddr 127.0.0.1:6000");
                Assert.Contains("grpcAddr=127.0.0.1:6000", output);
                Assert.Contains("port=7777", output);
                Assert.Contains("battleMgrAddr=127.0.0.1:50062", output);
                Assert.Contains("maxRoom=12", output);
            }
            finally
            {
                // The temp file is deleted even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void StartLoadsSettingsAndEveryTable()
        {
            ConfigManager manager = MonoSingleton<ConfigManager>.Instance;
            // The expected value comes from the config shipped with the tests.
            Assert.Equal("127.0.0.1:50052", manager.Config.battleMgrAddr);

            // Each table's asset must load. When a JalveDex.DRCPN{name} type with a static
            // m_szDict exists in assembly Game, the JSON array's row count must equal the
            // dictionary's count, so rows that share a key or fail to load show up as a mismatch.
            // Other tables are skipped.
            foreach (string name in ConfigManager.JsonTableNames)
            {
                var handle = YooAssetCounter.LoadAssetSync<TextAsset>(name);
                Assert.True(handle.IsValid, name);
                Type type = Type.GetType("JalveDex.DRCPN" + name + ", Game");
                FieldInfo dict = type?.GetField("m_szDict", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (dict == null) continue;
                int rows = JArray.Parse(handle.GetAssetObject<TextAsset>().text).Count;
                Assert.True(rows == ((ICollection)dict.GetValue(null)).Count, name);
            }
            Assert.Equal(1, DRCPNFixTimeSpace.m_szDict[1].m_nNLvlId);
            Assert.Equal(3, DRCPNFANCfg.GetLNData(1).Count);
        }

        [Fact]
        public void HatredLookup()
        {
            // The instance is read first so ConfigManager has started before the table is queried.
            _ = MonoSingleton<ConfigManager>.Instance;
            DRCPNHatredData hatred = DRCPNHatredData.GetCfgData(1);
            // The entry for the id wins, else the type's -1 entry, else 0.
            Assert.Equal(9, hatred.GetHatredValue(HatredType.Hurt, 7));
            // Id 3 has no Hurt entry, so the lookup falls to the type's -1 entry, which is 5.
            Assert.Equal(5, hatred.GetHatredValue(HatredType.Hurt, 3));
            // With ids 3 and 7, the result is 9, the value id 7 has alone.
            Assert.Equal(9, hatred.GetHatredValue(HatredType.Hurt, 3, 7));
            Assert.Equal(0, hatred.GetHatredValue(HatredType.Skill, 7));
            // An id with no row falls back to row 1000; GetConfig does not.
            Assert.Equal(1000, DRCPNHatredData.GetCfgData(42).Id);
            Assert.Null(DRCPNHatredData.GetConfig(42));
        }

        /// <summary>
        /// Runs this test assembly through the dotnet host, so Main receives args. Stdout is read
        /// to the end before waiting for exit, so a full pipe cannot stall the child, and a nonzero
        /// exit code fails the test.
        /// </summary>
        static string RunSelf(string args)
        {
            string dll = typeof(ConfigTests).Assembly.Location;
            var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", $"\"{dll}\" {args}")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(dll),
            };
            using Process process = Process.Start(info);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }
}
