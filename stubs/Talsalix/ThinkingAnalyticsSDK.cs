// Stand-in for the Talsalix wrapper of the ThinkingAnalytics SDK (no analytics server here): keeps
// the events and user properties it is given in memory.
using System.Collections.Generic;

namespace TalsaLix.SDK.ThinkingAnalytics
{
    public static partial class ThinkingAnalyticsSDK
    {
        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();
        public static readonly Dictionary<string, object> UserProperties = new Dictionary<string, object>();
        public static bool Initialized;

        public static void Initialize() => Initialized = true;

        /// <summary>
        /// Empty here, whereas the SDK starts a timer so the next Track of this event gets a
        /// duration; Events gets no duration.
        /// </summary>
        public static void TimeEvent(string name)
        {
        }

        public static void Track(string name, Dictionary<string, object> properties)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(name, properties));
        }

        public static void UserSet(Dictionary<string, object> properties)
        {
            foreach (var p in properties) UserProperties[p.Key] = p.Value;
        }

        public static void UserSetOnce(Dictionary<string, object> properties)
        {
            foreach (var p in properties)
                if (!UserProperties.ContainsKey(p.Key)) UserProperties[p.Key] = p.Value;
        }

        public static void UserAdd(Dictionary<string, object> properties)
        {
            foreach (var p in properties)
            {
                UserProperties.TryGetValue(p.Key, out var old);
                UserProperties[p.Key] = System.Convert.ToDouble(old ?? 0) + System.Convert.ToDouble(p.Value);
            }
        }
    }
}
