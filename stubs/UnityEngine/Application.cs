// Stands in for the Unity engine's Application: the phone the game is built for (an Android player), with its
// data folders under the program's folder.
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Application
    {
        static bool s_Quit;

        public static event Action quitting;

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static bool isPlaying => !s_Quit;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        public static string productName => (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Name;
        public static string version => (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Version?.ToString(3);

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Environment.CurrentDirectory, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh": return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")
                        ? SystemLanguage.ChineseTraditional : SystemLanguage.Chinese;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    // Any other language gives English here, unlike Unity.
                    default: return SystemLanguage.English;
                }
            }
        }

        public static NetworkReachability internetReachability =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>
        /// Only writes the link to the console, while Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);

        /// <summary>
        /// Unlike Unity, no process ends: this only makes isPlaying false and raises quitting once.
        /// </summary>
        public static void Quit()
        {
            if (s_Quit) return;
            s_Quit = true;
            quitting?.Invoke();
        }
    }
}
