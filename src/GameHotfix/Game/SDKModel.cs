/*
 * Initializes ThinkingAnalytics, AppsFlyer, Facebook, Firebase and IronSource at startup. The
 * AppsFlyer conversion callback writes the install source to the analytics profile through
 * AnalyticsModel.UserSet.
 */
using GameHotfix.Framework;
using TalsaLix.SDK.ThinkingAnalytics;
using Talsalix.SDK.Appsflyer;
using Talsalix.SDK.Facebook;
using Talsalix.SDK.Firebase;
using Talsalix.SDK.Ironsource;
using Newtonsoft.Json;
using UnityEngine.UI;

using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    public class SDKModel : DataModelBase<SDKModel>
    {
        public static void Init()
        {

            ThinkingAnalyticsSDK.Initialize();
            AppsflyerSDK.Initialize(new AppsflyerConvertionDelegate()
            {
                OnConversionDataSuccess = delegate(string conversionData)
                {
                    // A null payload leaves the Source property unset.
                    if (conversionData == null) return;
                    // Source stays Organic unless the conversion data has a media_source key.
                    var source = "Organic";
                    Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string,object>>(conversionData);
                    // The "as string" cast turns a non-string media_source into null, and null is
                    // then sent as Source.
                    if (data != null && data.ContainsKey("media_source"))
                        source = data["media_source"] as string;
                    AnalyticsModel.UserSet(new Dictionary<string, object>()
                    {
                        {"Source", source},
                    });
                }
            });
            FacebookSDK.Initialize();
            FirebaseSDK.Initialize();
            IronsourceAndroidSDK.Initialize();
        }
    }
}
