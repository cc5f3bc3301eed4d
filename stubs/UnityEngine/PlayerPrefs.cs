// Stands in for the Unity engine's PlayerPrefs: key/value settings kept in PlayerPrefs.json in persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return s_Values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        /// <summary>
        /// Every value is kept as text, so a number written with SetString reads back through
        /// GetInt or GetFloat. In Unity, a key read as a different type gives the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string s) && int.TryParse(s, out int value) ? value : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out string s) ? s : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out string s) && float.TryParse(s, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out float value) ? value : defaultValue;

        public static void SetFloat(string key, float value) =>
            Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }
}
