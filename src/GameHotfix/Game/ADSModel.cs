/*
 * Shows rewarded and interstitial ads and records analytics around them. A rewarded ad logs a
 * click first, then plays only if one is ready; otherwise a tip is shown. On success, the caller's
 * callback runs between the success and return events.
 */
using System;
using GameHotfix.Framework;
using Talsalix.SDK;
using Talsalix.SDK.Ads.Common;
using static GameInit.Logger;


namespace GameHotfix.Game
{
    public class ADSModel : DataModelBase<ADSModel>
    {
        public static void ShowRewardAds(Action successCb,string placement,string ui)
        {
            AnalyticsModel.Instance.TrackAdsClick(placement, ui);

            if (AdvertisingProxy.IsReadyRewardAd())
            {
                AdvertisingProxy.ShowRewardAds((str) =>
                {
                   
                    // Only the exact result "succ" pays out; any other string skips the callback
                    // and both tracking events.
                    if (str == "succ")
                    {
                        AnalyticsModel.Instance.TrackAdsSuc(placement, ui);
                        successCb?.Invoke();
                        
                        AnalyticsModel.Instance.TrackAdsReturn(placement, ui);
                    }
                }, placement);
            }
            else
            {
                UITipView.AddTips(2426);
            }
           
             
        }


        public static void ShowInterstitialAds(string placement)
        {
            var topMap = MapModel.Instance.GetTopMap();
            // Interstitials need a top map above 10; at 10 or below nothing is shown or tracked.
            if (topMap > 10)
            {
                if (AdvertisingProxy.IsReadyInterstitial())
                {
                    AdvertisingProxy.ShowInterstitialAds(null, placement);
                    AnalyticsModel.Instance.TrackInterstitial(placement);
                }
            }
        }
        
        
    }
}
