/*
 * Loads every language table, then settles the current language from the saved choice or the
 * system language, using English when that one is not supported. Lookups read the current
 * language's table and fall back to English, then to the id's digits. LoadConfigAndFontAsync must
 * run before lookups, since only it fills the tables.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameHotfix.Game;
using UnityEngine;

namespace GameHotfix
{
    /// <summary>
    /// The game's texts in the current language, from the six Lang_* tables. The chosen language is
    /// kept in PlayerPrefs; the first start takes the system language.
    /// </summary>
    public static class LocationManager
    {
        private const string LanguageKey = "Language";

        /// <summary>
        /// Each entry pairs a file name under Config/ with the table object its bytes are
        /// deserialized into.
        /// </summary>
        private static readonly Dictionary<string, BaseConfig> Tables = new Dictionary<string, BaseConfig>
        {
            { "Lang_CN", new Lang_CNConfig() },
            { "Lang_EN", new Lang_ENConfig() },
            { "Lang_HK", new Lang_HKConfig() },
            { "Lang_HN", new Lang_HNConfig() },
            { "Lang_JPN", new Lang_JPNConfig() },
            { "Lang_KR", new Lang_KRConfig() },
        };

        public static SystemLanguage CurLanguage { get; private set; } = SystemLanguage.English;

        public static async UniTask LoadConfigAndFontAsync()
        {
            foreach (var table in Tables)
            {
                var bytes = await ResourceManager.LoadBytesAsync(ResPathUtils.GetConfigPath(table.Key));
                // A missing table is logged, and its texts fall through to the fallback in
                // GetLanguage.
                if (bytes != null) table.Value.Deserialize(bytes);
                else GameInit.Framework.Logger.LogError("LocationManager: no table " + table.Key);
            }
            // The saved value is the enum name that SwitchLanguage writes; an unsupported saved or
            // system language ends up as English.
            var language = PlayerPrefs.HasKey(LanguageKey) ? (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), PlayerPrefs.GetString(LanguageKey)) : Application.systemLanguage;
            CurLanguage = IsSupported(language) ? language : SystemLanguage.English;
        }

        public static void SwitchLanguage(SystemLanguage language)
        {
            // Unsupported languages are ignored and not saved.
            if (!IsSupported(language)) return;
            CurLanguage = language;
            PlayerPrefs.SetString(LanguageKey, language.ToString());
            PlayerPrefs.Save();
        }

        private static bool IsSupported(SystemLanguage language)
        {
            return language == SystemLanguage.English || language == SystemLanguage.Chinese || language == SystemLanguage.ChineseTraditional ||
                   language == SystemLanguage.Japanese || language == SystemLanguage.Korean;
        }

        /// <summary>The text of <paramref name="id"/> in the current language, else in English, else the id itself.</summary>
        public static string GetLanguage(int id)
        {
            string text = null;
            // English has no case here: it, and any language without a case, reads the English
            // table below.
            switch (CurLanguage)
            {
                case SystemLanguage.Chinese: text = Lang_CNConfig.Get(id)?.Lang; break;
                case SystemLanguage.ChineseTraditional: text = Lang_HKConfig.Get(id)?.Lang; break;
                case SystemLanguage.Japanese: text = Lang_JPNConfig.Get(id)?.Lang; break;
                case SystemLanguage.Korean: text = Lang_KRConfig.Get(id)?.Lang; break;
            }
            // Example: Korean with no id 42 in the KR table shows the English text of 42, or "42"
            // if English lacks it too.
            return text ?? Lang_ENConfig.Get(id)?.Lang ?? id.ToString();
        }

        public static string FormatLanguage(int id, params object[] args)
        {
            // The looked-up text is the format string, so {0}-style placeholders are filled from
            // args.
            return string.Format(GetLanguage(id), args);
        }

        /// <summary>A sprite with text in it, in the current language's version.</summary>
        public static async UniTask<Sprite> LoadLocationSprite(string spriteName)
        {
            // Example: Korean and "Title" give Location/Korean/Title.png.
            return await ResourceManager.LoadAssetAsync<Sprite>("Location/" + CurLanguage + "/" + spriteName + ".png");
        }
    }
}
