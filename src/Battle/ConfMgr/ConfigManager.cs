/*
 * Builds the battle server's runtime settings from three layers and loads the static data tables.
 * CommandLineParser reads the process arguments once, on first use, into a case-insensitive
 * key/value map. ConfigManager reads a JSON settings file into a ServerConfig, falls back to
 * defaults when the file is missing or unreadable, and then lets any command-line value replace
 * the matching field. OnInitialize resolves the file path, loads the settings and parses every
 * name in JsonTableNames into its row class. ServerConfig holds the settings as public fields and
 * picks a free port lazily when none was set.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using UnityEngine;
using System.Net.NetworkInformation;
using GHGameKit;
using System;
using System.Linq;
using Battle.RpcService;
using Cysharp.Text;
using Debug = UnityEngine.Debug;

namespace Battle.ConfMgr
{
    /// <summary>
    /// 命令行参数解析工具
    /// </summary>
    public class CommandLineParser
    {
        /// <summary>
        /// Filled only by the static constructor and never refreshed afterwards. Keys compare
        /// case-insensitively, so "configPath", "grpcAddr" and "battleMgrAddr" used elsewhere find
        /// the lowercase keys stored here.
        /// </summary>
        private static readonly Dictionary<string, string> _args;

        static CommandLineParser()
        {
            _args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            ParseCommandLine();
        }

        // 解析命令行参数
        private static void ParseCommandLine()
        {
            _args.Clear();
            var args = Environment.GetCommandLineArgs();
            
            // Every token is examined, including the first, which Environment.GetCommandLineArgs
            // fills with the program name. A token with '=' is split as key=value, and a listed
            // flag consumes the following token as its value. An unlisted "-foo bar" is ignored,
            // and "bar" is then examined as a token of its own. A repeated key keeps its last
            // value.
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                string argLower = arg.ToLowerInvariant();
                
                // 支持 --key=value 格式
                int equalIndex = arg.IndexOf('=');
                // Requiring equalIndex > 0 rejects tokens that start with '=', such as "=7800",
                // which would otherwise produce an empty key.
                if (equalIndex > 0)
                {
                    // Leading dashes and slashes are stripped, so "--port=7800", "-port=7800" and
                    // "/Port=7800" all store key "port" with value "7800". Everything after the
                    // first '=' stays in the value, including any further '=' signs.
                    string key = arg.Substring(0, equalIndex).TrimStart('-', '/').ToLowerInvariant();
                    string value = arg.Substring(equalIndex + 1);
                    if (!string.IsNullOrEmpty(key))
                    {
                        _args[key] = value;
                    }
                }
                // 支持 -key value 格式
                else if (argLower == "-grpcaddr" || argLower == "--grpcaddr")
                {
                    // A value is taken only when a next token exists and does not begin with '-'.
                    // For "-port -maxroom 50", nothing is stored for port, so HasArgument("port")
                    // stays false, while maxroom gets "50". Every flag branch below repeats this
                    // rule.
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["grpcaddr"] = args[i + 1];
                        // Skips the consumed value so it is not examined again as a flag or as a
                        // key=value token.
                        i++;
                    }
                }
                else if (argLower == "-instances" || argLower == "--instances")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["instances"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-maxconnections" || argLower == "--maxconnections")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["maxconnections"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-battlemgraddr" || argLower == "--battlemgraddr")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["battlemgraddr"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-battlename" || argLower == "--battlename")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["battlename"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-serverid" || argLower == "--serverid")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["serverid"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-port" || argLower == "--port")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["port"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-maxroom" || argLower == "--maxroom")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["maxroom"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-configpath" || argLower == "--configpath")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["configpath"] = args[i + 1];
                        i++;
                    }
                }
                else if (argLower == "-version" || argLower == "--version")
                {
                    if (i + 1 < args.Length && !args[i + 1].StartsWith("-"))
                    {
                        _args["version"] = args[i + 1];
                        i++;
                    }
                }
            }
        }
        
        // 检查是否包含某个参数
        public static bool HasArgument(string key)
        {
            // Reports presence only. A key given with an unparseable value, such as "--port=abc",
            // still counts, and the typed getters then fall back to their default.
            return _args.ContainsKey(key);
        }
        
        // 获取字符串参数
        public static string GetArgument(string key, string defaultValue = "")
        {
            return _args.TryGetValue(key, out var value) ? value : defaultValue;
        }
        
        // 获取整数参数
        public static int GetIntArgument(string key, int defaultValue = 0)
        {
            string valueStr = GetArgument(key);
            // A missing key reaches TryParse as an empty string and fails, so absent and malformed
            // values both give defaultValue. For example, "--maxroom=50" gives 50, and
            // "--maxroom=5O" gives the default.
            return int.TryParse(valueStr, out int result) ? result : defaultValue;
        }
        
        // 获取布尔参数
        public static bool GetBoolArgument(string key, bool defaultValue = false)
        {
            string valueStr = GetArgument(key);
            // bool.TryParse accepts only "true" or "false" in any letter case, so "1" or "yes"
            // falls back to defaultValue.
            return bool.TryParse(valueStr, out bool result) ? result : defaultValue;
        }
    }

    public class ConfigManager : MonoSingleton<ConfigManager>
    {
        /// <summary>
        /// Each entry is both the asset name passed to the synchronous loader and the suffix of its
        /// row class name. Entries load in array order.
        /// </summary>
        public static readonly string[] JsonTableNames = new string[]
        {
	        "Entity","AccountLvlCfg","AccTalentCfg","ItemQualityCfg","RedFlagUnlockCfg","NpcBorn","NpcService","NpcInfo","Scene","MapInfo","BFACfg","BTransCfg","FANCfg","FANDInfo","FARPGInfo","FAURPool","FAMPool","FAMWInfo","FAMGInfo","MGBAttAddCfg"
	        ,"CTPoolInfo","FAMGBasicAttr","FARMPools","FACEGInfo","FALvlCfg","FAEleInfo","FAEleTypeInfo","FAEleEvt","FAEleRPFight","FixTimeSpace","PublicParam","GuidePlot","GuidePlotAction","CgData","GuidePlotSpeak"
	        ,"Buff","Bomb","AbnormalState","AI","Monster","Item","Weapon","Projectile","AttrLimit","WaiGua","Launcher","Energy","Score","RankMatrixData","Trouble","Skill","SkillWpCondition","SkillCallLvl","TagExpress"
	        ,"PartnerInfo","PartnerLevel","PartnerRoll","ResDefine","CameraCfg","PatrolPath","GameAreaTarget","AttrInfo","AimAssist","ChongZhi","MonsterAttrInfo","MapIcon","WeaponType","Halo","HaloInfo","TaskData"
	        ,"SkillAction","SkillTarget","SkillAutoUseCondition","PlayAniData","DamageText","AIBehaviorParam","WarnArea","ButtonBehaviour","JiFei","FightState","DropListInfo","DropModuleInfo","DropItem","DropShow","ResourceAward","GameAcConfig"
	        ,"FunModule","Images","ImagesFrame","Shop","Mail","ZhanLing","CustomizeLayout","ChapterTask","ZhouQiKa","BagUITabCfg","BagUIEquipTabCfg","GuildLevelData","GuildPermission"
	        ,"GuildFlag","LoadingTipMsg","InterfaceBootList","InterfaceBoot","GoToUI","RougeScheme","RougePartnerPrivateSet","WordEntry","RougeStore","RougeShopParam"
	        ,"SkillWarnArea","ShopTitle","NpcDuBo","Consume","EquipLevelAtt","Treasure","ExtractCiTia","Holiday","CpuQualitySetting","QualitySettingState","MatEffect","WordEntryMark","EquipBaseAttData"
	        ,"EquipQAData","EquipAttData","EquipCiTiaoPool","GuaJiReward","GuaJiBoCi","GuaJiConsume","BloodShow","DrawWordEntry","HatredData","ActivityData","PartnerDub","GuildMark","LuckyTurntableData"
	        ,"LuckyTurntableAwardTypeData","LuckyTurntableAwardDetailData","ChangeWordWeightMax","Questionnaire","QuestionTopic","LiuPaiInfo","EffectPlayPlan","CTQualityCfg","PartnerSkillShow","WeaponLexicon"
	        ,"EquipData","WordGroup","WeaponSmith","WeaponSmithEnhanceCost","OrcharWar","OrchardWarData","OrcharWarBossPos","OrcharUpgrade","OrcharMAddAttr","OrcharReward","MChestRule","MChestGroup"
	        ,"MChestItem","TaskDailyWeekly","TaskMain","ExchangeShopData","ExchangeShop","EquipLevelData","GachaEquipWeight","GachaPool","GachaQaWeight","PartnerStar","Performance","PerformanceGride"
	        ,"ScenePerformance","Collections","MonsterInfo","WeaponSkin","NetWorkErroCode","WeaponSlots","WeaponReroll","weapomArmoury","SelectWeapon","OrcharRewardLvl","PartnerSkin"
        };

        private const string DefaultConfigFileName = "server_config.json";

        // 存储实际使用的配置值
        private ServerConfig _config = new ServerConfig();

        // 配置文件路径
        private string configPath = Path.Combine(Application.streamingAssetsPath, "server_config.json");

        protected override bool IsDontDestroyOnLoad => true;

        /// <summary>
        /// Calls LoadConfig only when the backing field is null. Otherwise it returns the current
        /// object, which reflects the file and command-line values once OnInitialize has run.
        /// </summary>
        public ServerConfig Config
        {
            get
            {
                if (_config == null)
                {
                    LoadConfig();
                }
                return _config;
            }
        }

        public override void OnInitialize()
        {
            //解析路径，如果有命令行参数，命令行参数优先
            ResolveConfigPath();
            // LoadConfig resolves the path again itself. LoadJsonConfig runs last and does not
            // read _config.
            LoadConfig();
            LoadJsonConfig();
        }

        private void ResolveConfigPath()
        {
            string defaultPath = Path.Combine(Application.streamingAssetsPath, ConfigManager.DefaultConfigFileName);
            // An empty or whitespace-only value counts as not given and leaves the default under
            // streamingAssetsPath.
            string commandLinePath = CommandLineParser.GetArgument("configPath", "");
            
            Debug.Log($"[Config] Default config path: {defaultPath}, Command line config path: {commandLinePath}");
            
            // 如果没有设置命令行参数，使用默认路径
            if (string.IsNullOrWhiteSpace(commandLinePath))
            {
                configPath = defaultPath;
            }
            else
            {
                // A command-line path is used as given, not combined with streamingAssetsPath, so
                // a relative value resolves against the process working directory.
                configPath = commandLinePath;
                Debug.Log($"[Config] Command line override - configPath: {defaultPath} -> {configPath}");
            }
        }

        // 加载配置
        public void LoadConfig()
        {
            // Each of the three exits (file missing, file parsed, error) ends by calling
            // ApplyCommandLineOverrides, so command-line values win over both the file and the
            // defaults.
            try
            {
                //每次都会随着命令行参数刷新路径
                ResolveConfigPath();

                string jsonContent = "";
                // 确保配置文件存在
                if (File.Exists(configPath))
                {
                    jsonContent = File.ReadAllText(configPath);
                }
                else
                {
                    _config = new ServerConfig();
                    // Defaults are written before the overrides are applied, so the created file
                    // holds plain defaults rather than this run's command-line values.
                    SaveConfig();
                    Debug.Log($"[Config] Created default config file at: {configPath}");
                    ApplyCommandLineOverrides();
                    return;
                }

                // Any read or parse error jumps to the catch block, which discards the file
                // contents and rebuilds defaults.
                _config = JsonUtility.FromJson<ServerConfig>(jsonContent);

                Debug.Log($"[Config] Loaded config from file - gRPC addr: {_config.grpcAddr}, maxConnections: {_config.maxConnections}, instances: {_config.instances}");

                // 然后应用命令行参数覆盖配置值
                ApplyCommandLineOverrides();
            }
            catch (System.Exception e)
            {
                Debug.LogError($"[Config] Error loading config: {e.Message}");
                // 出错时使用默认配置
                _config = new ServerConfig();
                // Nothing is written back on this path, so an unreadable file stays on disk
                // unchanged.
                ApplyCommandLineOverrides();
            }
        }

        // 加载json配置表
        public void LoadJsonConfig()
        {
            // For each table, the text asset is loaded synchronously and handed to a new instance
            // of the matching row class. The asset handle is released on both the skip path and
            // the normal path. AttrManager.InitAttrOrigin runs once, after the whole list has been
            // walked.
            foreach (string tableName in JsonTableNames)
            {
                YooAsset.AssetHandle handle = YooAssetCounter.LoadAssetSync<TextAsset>(tableName);
                var asset = handle.GetAssetObject<TextAsset>();
                string text = asset.text;
                // Each table name maps to a type "JalveDex.DRCPN" plus the name, for example
                // "Scene" to JalveDex.DRCPNScene.
                var strType = ZString.Format("JalveDex.DRCPN{0}", tableName);
                // Type.GetType with a name that is not assembly-qualified searches only the
                // calling assembly and the core library. Row classes must therefore be reachable
                // from there.
                var csType = Type.GetType(strType);
                if (csType == null)
                {
                    Debug.LogWarning($"Can not get data row type with class name {strType}");
                    // A name with no row class is skipped; the tables after it still load.
                    handle.Release();
                    continue;
                }
                var cfg = Activator.CreateInstance(csType);
                // A class that exists but does not derive from BasicCfg is only logged, and its
                // text is not parsed.
                BasicCfg g = cfg as BasicCfg;
                if (g != null)
                {
                    g.ParseDataRow(text);
                }
                else
                {
                    Debug.LogWarning($"Can not parse data row with class name {strType}");
                }
                handle.Release();
            }
            AttrManager.InitAttrOrigin();
        }

        /// <summary>
        /// 将命令行参数应用到当前配置对象
        /// </summary>
        private void ApplyCommandLineOverrides()
        {
            // A field changes only when its key was present. When a number fails to parse, the
            // fallback is the field's current value, so the log shows the same value on both
            // sides. An empty string value such as "--grpcaddr=" counts as present and replaces
            // the address. This method never touches sendRate, battleStatus, rpcTimeoutSeconds,
            // maxRetryAttempts or localIpAddress.
            if (CommandLineParser.HasArgument("grpcAddr"))
            {
                string grpcAddr = CommandLineParser.GetArgument("grpcAddr", _config.grpcAddr);
                Debug.Log($"[Config] Command line override - gRPC addr: {_config.grpcAddr} -> {grpcAddr}");
                _config.grpcAddr = grpcAddr;
            }

            if (CommandLineParser.HasArgument("maxconnections"))
            {
                int maxConnections = CommandLineParser.GetIntArgument("maxconnections", _config.maxConnections);
                Debug.Log($"[Config] Command line override - maxConnections: {_config.maxConnections} -> {maxConnections}");
                _config.maxConnections = maxConnections;
            }

            if (CommandLineParser.HasArgument("instances"))
            {
                int instances = CommandLineParser.GetIntArgument("instances", _config.instances);
                Debug.Log($"[Config] Command line override - instances: {_config.instances} -> {instances}");
                _config.instances = instances;
            }

            if (CommandLineParser.HasArgument("battleMgrAddr"))
            {
                string battleMgrAddr = CommandLineParser.GetArgument("battleMgrAddr", _config.battleMgrAddr);
                Debug.Log($"[Config] Command line override - battleMgrAddr: {_config.battleMgrAddr} -> {battleMgrAddr}");
                _config.battleMgrAddr = battleMgrAddr;
            }

            if (CommandLineParser.HasArgument("battlename"))
            {
                string battleName = CommandLineParser.GetArgument("battlename", _config.battleName);
                Debug.Log($"[Config] Command line override - battleName: {_config.battleName} -> {battleName}");
                _config.battleName = battleName;
            }

            if (CommandLineParser.HasArgument("serverid"))
            {
                int serverId = CommandLineParser.GetIntArgument("serverid", _config.serverId);
                Debug.Log($"[Config] Command line override - serverId: {_config.serverId} -> {serverId}");
                _config.serverId = serverId;
            }

            if (CommandLineParser.HasArgument("port"))
            {
                // Passing _config.port as the fallback reads the property, which runs the port
                // scan when m_port is still 0, even though the parsed value then replaces the
                // result.
                int port = CommandLineParser.GetIntArgument("port", _config.port);
                Debug.Log($"[Config] Command line override - port: {_config.port} -> {port}");
                // Writes the backing field directly. A value such as 7800 is cast to ushort, and
                // the port getter then returns it without scanning.
                _config.m_port = (ushort)port;
            }

            if (CommandLineParser.HasArgument("maxroom"))
            {
                int maxRoom = CommandLineParser.GetIntArgument("maxroom", _config.maxRoom);
                Debug.Log($"[Config] Command line override - maxRoom: {_config.maxRoom} -> {maxRoom}");
                _config.maxRoom = maxRoom;
            }

            if (CommandLineParser.HasArgument("version"))
            {
                string version = CommandLineParser.GetArgument("version", _config.version);
                Debug.Log($"[Config] Command line override - version: {_config.version} -> {version}");
                _config.version = version;
            }
        }
        // 可选:保存当前配置到文件
        public void SaveConfig()
        {
            // Resolves the path again so the file is written where LoadConfig reads it.
            // JsonUtility writes public fields such as m_port, but not the port property. Write
            // errors are logged and swallowed, so LoadConfig carries on with the in-memory
            // settings.
            try
            {
                ResolveConfigPath();
                
                string jsonContent = JsonUtility.ToJson(_config, true);
                File.WriteAllText(configPath, jsonContent);
                Debug.Log($"[Config] Saved config to: {configPath}");
            }
            catch (System.Exception e)
            {
                Debug.LogError($"[Config] Error saving config: {e.Message}");
            }
        }
    }
    // 配置类
    [System.Serializable]
    public class ServerConfig
    {
        // gRPC服务器地址
        public string grpcAddr = "localhost:50051";

        // KCP最大连接数
        public int maxConnections = 100;

        // 发送间隔（毫秒）
        public int sendRate = 60;

        // 服务器实例数
        public int instances = 3;

        // BattleMgr连接地址
        public string battleMgrAddr = "localhost:50052";

        // BattleServer名称
        public string battleName = "BattleServer01";

        // 服务器ID
        public int serverId = 1;

        /// <summary>
        /// A read-through cache over m_port: a value of 0 triggers GetPort and stores its result,
        /// so later reads skip the scan. If GetPort finds nothing it returns 0, which is stored and
        /// causes a fresh scan on the next read.
        /// </summary>
        public ushort port
        {
            get
            {
                if (m_port==0)
                {
                    m_port = GetPort();
                }
                return m_port;
            }
        }

        private ushort GetPort()
        {
            // Tries 7777 up to and including 7888 (112 ports) in ascending order and returns the
            // first one that no TCP or UDP listener holds. For example, with 7777 and 7778 taken
            // it returns 7779.
            for (ushort p = 7777; p < 7889; p++)
            {
                if (!IsPortInUse(p))
                {
                    return p; // 找到可用的端口
                }
            }

            return 0;
        }

        // 同时检测TCP和UDP端口是否被占用（KCP使用UDP）
        public static bool IsPortInUse(int port)
        {
            // Only listening endpoints are checked, so a TCP port held only by an established
            // connection counts as free.
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();

            // 检查TCP监听端口
            bool tcpInUse = ipProperties.GetActiveTcpListeners().Any(p => p.Port == port);

            // 检查UDP监听端口
            bool udpInUse = ipProperties.GetActiveUdpListeners().Any(p => p.Port == port);

            return tcpInUse || udpInUse; // 任一协议被占用则返回true
        }
        /// <summary>
        /// Public so JsonUtility can load and save it and ApplyCommandLineOverrides can set it. 0
        /// means no port has been chosen yet.
        /// </summary>
        public ushort m_port = 0;

        // 服务器容量
        public int maxRoom = 100;

        public string version = "1.0.1";

        // 服务器状态
        public int battleStatus = 1;

        // RPC超时时间（秒）
        public int rpcTimeoutSeconds = 2;

        // 最大重试次数
        public int maxRetryAttempts = 900;

        // 本地IP地址（自动获取）
        public string localIpAddress = "";
    }
}
