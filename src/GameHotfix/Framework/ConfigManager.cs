/*
 * Holds config tables by name and fills each from Config/{name}.bytes when LoadConfig runs, one
 * table after another in dictionary order.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;

namespace GameHotfix.Framework
{
    /// <summary>
    /// Loads each registered table from Config/{name}.bytes.
    /// </summary>
    public class ConfigManager
    {
        private readonly Dictionary<string, BaseConfig> _configs = new Dictionary<string, BaseConfig>();

        public void AddConfig(string name, BaseConfig config)
        {
            // Adding under an existing name replaces the earlier table.
            _configs[name] = config;
        }

        public async UniTask LoadConfig()
        {
            foreach (var pair in _configs)
            {
                var bytes = await ResourceManager.LoadBytesAsync(ResPathUtils.GetConfigPath(pair.Key));
                // A missing file is logged and skipped; the remaining tables still load.
                if (bytes == null)
                {
                    GameInit.Framework.Logger.LogError("ConfigManager.LoadConfig: no table " + pair.Key);
                    continue;
                }
                pair.Value.Deserialize(bytes);
            }
        }
    }
}
