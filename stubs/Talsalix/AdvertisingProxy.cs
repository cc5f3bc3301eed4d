// Stand-in for the Talsalix ads SDK's AdvertisingProxy (no ad network here): no ad is ready, so no
// reward is given, unless a test's own call makes one ready and sets its result.
using System;

namespace Talsalix.SDK.Ads.Common
{
    public static partial class AdvertisingProxy
    {
        /// <summary>Set only by a test: a rewarded ad is ready and ends with <see cref="RewardResult"/>.</summary>
        public static bool RewardAdReady;
        public static string RewardResult = "fail";
        public static bool InterstitialReady;

        public static bool IsReadyRewardAd() => RewardAdReady;

        public static void ShowRewardAds(Action<string> callback, string placement)
        {
            if (!RewardAdReady)
            {
                callback?.Invoke("fail");
                return;
            }
            callback?.Invoke(RewardResult);
        }

        public static bool IsReadyInterstitial() => InterstitialReady;

        public static void ShowInterstitialAds(Action callback, string placement)
        {
            callback?.Invoke();
        }
    }
}
