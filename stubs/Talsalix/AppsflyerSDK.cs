// Stand-in for the Talsalix wrapper of the AppsFlyer SDK (no attribution server here): keeps the sent
// events; no conversion data ever arrives.
using System.Collections.Generic;

namespace Talsalix.SDK.Appsflyer
{
    public static partial class AppsflyerSDK
    {
        public static readonly List<string> SentEvents = new List<string>();

        public static AppsflyerConvertionDelegate Delegate { get; private set; }

        public static void Initialize(AppsflyerConvertionDelegate conversionDelegate)
        {
            Delegate = conversionDelegate;
        }

        public static void SendEvent(string name, Dictionary<string, object> properties)
        {
            SentEvents.Add(name);
        }
    }
}
