/*
 * Records player actions, shop, ad and economy events for analytics, and keeps a player profile
 * updated. Each public Track method builds a property dictionary and hands it to the private
 * Track. Track adds IsNew and Chapter_ID when they are missing, logs the payload, and sends it to
 * ThinkingAnalytics, AppsFlyer or both, as TrackPlatform selects; ThinkingAnalytics is the
 * default. Profile changes go only to ThinkingAnalytics, through UserSet, UserSetOnce and UserAdd.
 * TrackLogin and TrackMapStart start ThinkingAnalytics timers for events that are sent later under
 * the same names. Login state and the interstitial count are kept in LocalDataManager.UserData.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using Talsalix.SDK.Firebase;
using UnityEngine;
using Talsalix.SDK.Appsflyer;
using Talsalix.SDK.Facebook;
using TalsaLix.SDK.ThinkingAnalytics;

namespace GameHotfix.Game
{
    public class AnalyticsModel : DataModelBase<AnalyticsModel>
    {
        /// <summary>
        /// Chooses where Track sends an event: Thinking sends it only to ThinkingAnalytics,
        /// AppsFlyer only to AppsFlyer, and All to both.
        /// </summary>
        enum TrackPlatform
        {
            Thinking,
            AppsFlyer,
            All
        }
        
        #region 埋点逻辑

        /// <summary>
        /// TrackLoginTime starts a timer under this name and TrackLogout sends an event under it,
        /// so the two must use the same string for the timer to match the event.
        /// </summary>
        private const string LeaveGame = "Leave_Game";
        public void TrackLogin()
        {
            // FirstBegin is read before login is set to true below, so it is true only when no
            // earlier login was recorded.
            Track("Open_game", new Dictionary<string, object>()
            {
                {"FirstBegin", !LocalDataManager.UserData.login}
            });
            
            // UserSetOnce keeps the first values written, so LoginType and LoginTime stay at the
            // values from the first login.
            UserSetOnce(new Dictionary<string, object>()
            {
                {"LoginType", "app"},
                {"LoginTime", DateTime.Now}
            });

            // This is set only after Open_game has been sent, so that event still reports the
            // earlier state; Save further down stores it.
            LocalDataManager.UserData.login = true;
            UserAdd(new Dictionary<string, object>
            {
                { "OpenNum", 1 }
            });
            // PlayDays grows once per calendar day. For example, with lastLoginDay 100 and
            // GetDays() 101, PlayDays goes up by 1 and 101 is stored. A second login on the same
            // day skips this block.
            if (LocalDataManager.UserData.lastLoginDay != DateUtils.GetDays())
            {
                UserAdd(new Dictionary<string, object>
                {
                    { "PlayDays", 1 }
                });
                LocalDataManager.UserData.lastLoginDay = DateUtils.GetDays();
            }

            UserSet(new Dictionary<string, object>()
            {
                {"GameVersion", LocalDataManager.UserData.gameVersion},
                {"NowVersion", Application.version},
                {"PhoneModel", SystemInfo.deviceModel},
                {"OSVersion", SystemInfo.operatingSystem},
                {"LoginUser", "Null"},
                {"LastGameStartTime", DateTime.Now},
            });
            // Saves login and lastLoginDay. Without this, the next session would report FirstBegin
            // again and count the day twice.
            LocalDataManager.UserData.Save();

            // Starts the Leave_Game timer that TrackLogout later closes.
            TrackLoginTime();
        }

        public void TrackLoginTime()
        {
            TrackTime(LeaveGame);
        }

        public void TrackLogout()
        {
            // Scene is Game while StageManager reports a battle stage, and Home otherwise.
            Track(LeaveGame, new Dictionary<string, object>()
            {
                {"Scene",Singleton<StageManager>.Instance.IsBattleStage() ? "Game" : "Home"}
            });
        }
        
        public void TrackHomeScene()
        {
            Track("Start_Begin_Game");
        }
        
        public void TrackOpenShop(string placement)
        {
            Track("Shopping_Open", new Dictionary<string, object>()
            {
                {"Placement", placement}
            });
        }
        
        public void TrackShopCommodityClick(string id, string state)
        {
            Track("Shopping_Commodity_Click", new Dictionary<string, object>()
            {
                { "Commodity_ID",id },
                { "Commodity_State",state },
            });
        }

        public void TrackShopCommodityBuy(string id, string state)
        {
            Track("Shopping_Commodity_Buy", new Dictionary<string, object>()
            {
                {"Commodity_ID", id},
                {"Commodity_State", state},
            });
        }

        public void TrackCommodityReward(string id, string goodsType, int buyNum, string rewards, string dillId, string state, float price)
        {
            // The same dictionary instance goes to both Track calls below. The first call adds
            // IsNew and Chapter_ID to it, so af_purchase carries those keys too, and the second
            // call finds them already present.
            var properties = new Dictionary<string, object>()
            {
                {"Commodity_ID", id},
                {"ShopGoodsType", goodsType},
                {"BuyNum", buyNum},
                {"CommodityItem", rewards},
                {"Dill_ID", dillId},
                {"Commodity_State", state},
                {"Price", price},
            };
            Track("Shopping_Commodity_Reward", properties);
            Track("af_purchase", properties, TrackPlatform.AppsFlyer);
            // PayNum counts purchases and PayMoney adds up the prices. For example, two purchases
            // at 4.99 give PayNum 2 and PayMoney 9.98.
            UserAdd(new Dictionary<string, object>()
            {
                {"PayNum", 1},
                {"PayMoney", price}
            });
        }
        
        public void TrackHomeBtnClick(string type)
        {
            Track("Home_Button_Click", new Dictionary<string, object>()
            {
                {"Type",type},
                {"MaxChapter",MapModel.Instance.GetTopMap()}
            });
        }
        
        public void TrackTalentUp(int coinNum, string type)
        {
            Track("Talent_Up", new Dictionary<string, object>()
            {
                {"MaxChapter", MapModel.Instance.GetTopMap()},
                {"Grade", PlayerModel.GetLevel()},
                {"CoinNum", coinNum},
                {"Type", type}
            });
        }
        
        public void TrackActiveSkillUp(int coinNum, string skillID, string type)
        {
            Track("ActiveSkill_Up", new Dictionary<string, object>()
            {
                {"MaxChapter", MapModel.Instance.GetTopMap()},
                {"Grade", PlayerModel.GetLevel()},
                {"CoinNum", coinNum},
                {"skillID", skillID},
                {"Type", type}
            });
        }
        
        public void TrackMapStart()
        {
            // ChapterType is New when the current map was entered at most once. For a repeat entry
            // it is Continue if curMap is the top map, and BorderClick if curMap is an earlier
            // map. For example, enter count 3, curMap 5, top 5 gives Continue; with top 7 it gives
            // BorderClick.
            var chapterType = "New";
            if (MapModel.Instance.GetEnterCount(MapModel.Instance.GetCurMap()) > 1 
                && LocalDataManager.PlayerData.curMap == MapModel.Instance.GetTopMap())
                    chapterType = "Continue";
            else if (MapModel.Instance.GetEnterCount(MapModel.Instance.GetCurMap()) > 1 
                     && LocalDataManager.PlayerData.curMap != MapModel.Instance.GetTopMap()
                     )
            {
                chapterType = "BorderClick";
            }

            Track("Level_Start", new Dictionary<string, object>
            {
                { "ChapterType", chapterType },
                { "StartTimes", MapModel.Instance.GetEnterCount(MapModel.Instance.GetCurMap()) }
            }, TrackPlatform.All);
            // Restarts the timers for the events that can end or happen during this level.
            TrackGameTime();
        }

        /// <summary>
        /// Each name here matches an event sent later: Level_Quit by TrackMapQuit, Level_Victory by
        /// TrackLevelVictory, Level_End by TrackLevelFail, Select_Skill_Open by
        /// TrackSelectSkillOpen, Skill_Get by TrackSelectSkill, and Level_Revive by
        /// TrakLevelRevive.
        /// </summary>
        private void TrackGameTime()
        {
            TrackTime("Level_Quit");
            TrackTime("Level_Victory");
            TrackTime("Level_End");
            TrackTime("Select_Skill_Open");
            TrackTime("Skill_Get");
            TrackTime("Level_Revive");
        }
        
        public void TrackMapQuit(int BattleLevel)
        {
            Track("Level_Quit", new Dictionary<string, object>
            {
                { "Level_ID", MapModel.Instance.GetCurMap() },
                { "BattleLevel", BattleLevel }
            }, TrackPlatform.All);
        }

        public void TrackPause()
        {
            Track("Game_Pause");
        }

        public void TrackPauseClose(string type)
        {
            Track("Game_Pause_Close", new Dictionary<string, object>()
            {
                {"Type", type}
            }, TrackPlatform.All);
        }

        public void TrackLevelVictory(int map, int grade, int revive, int startTimes, int winCount)
        {
            // Chapter_ID is passed in explicitly, so Track does not replace it with the current
            // map.
            Track("Level_Victory", new Dictionary<string, object>()
            {
                {"Chapter_ID", map},
                {"Grade", grade},
                {"Revive", revive},
                {"StartTimes", startTimes},
                {"WinCount", winCount},
            }, TrackPlatform.All);
            // After a win, MaxLevel is overwritten with the highest map from MapModel.GetMaxMap.
            UserSet(new Dictionary<string, object>()
            {
                {"MaxLevel", MapModel.Instance.GetMaxMap()}
            });
        }

        public void TrackLevelFail(int grade, int battleLevel, int recice, int StartTimes)
        {
            // A failed level is sent as Level_End with Type set to Fail, and shares its timer with
            // the other Level_End sends.
            Track("Level_End", new Dictionary<string, object>()
            {
                {"Grade",grade},
                {"BattleLevel",battleLevel},
                {"Revive",recice},
                {"Type","Fail"},
                {"StartTimes",StartTimes}
            }, TrackPlatform.All);
        }
        
        public void TrackLevelDamage()
        {
            Track("Level_Damage", new Dictionary<string, object>()
            {
                {"DeathFall",0},
                {"DeathType", 0},
                {"Startratio", 0}
            },TrackPlatform.Thinking);
        }
        
        public void TrakLevelRevive(string reviveType)
        {
            Track("Level_Revive", new Dictionary<string, object>()
            {
                { "ReviveType", reviveType }
            }, TrackPlatform.All);
        }
        
        public void TrackSelectSkillOpen(string skillId, int skillNum, int battleLevel)
        {
            Track("Select_Skill_Open", new Dictionary<string, object>()
            {
                {"Skill",skillId},
                {"SkillNum",skillNum},
                {"BattleLevel",battleLevel},
            }, TrackPlatform.All);
        }
        
        public void TrackSelectSkill(string skillId, int skillNum, int battleLevel)
        {
            Track("Skill_Get", new Dictionary<string, object>()
            {
                {"Skill",skillId},
                {"SkillNum",skillNum},
                {"BattleLevel",battleLevel},
            }, TrackPlatform.All);
        }
        
        public void TrackWearEquip(int slot, int EquipLevel, int EquipID)
        {
            Track("Wear_Equip", new Dictionary<string, object>()
            {
                {"MaxLevel", MapModel.Instance.GetTopMap()},
                {"Grade", PlayerModel.GetLevel()},
                {"EquiPlace", slot},
                {"EquipLevel", EquipLevel},
                {"EquipID", EquipID},
            });
        }
        
        public void TrackEquipFuse(int slot, int EquipLevel, int quality, int equipId)
        {
            Track("Equip_Merge", new Dictionary<string, object>()
            {
                {"MaxLevel", MapModel.Instance.GetTopMap()},
                {"Grade", PlayerModel.GetLevel()},
                {"EquipPlace", slot},
                {"EquipLevel", EquipLevel},
                {"EquipQuality", quality},
                {"EquipID", equipId},
            });
        }
        
        public void TrackEquipUp(int slot, int EquipLevel, int blueNum, int equipId)
        {
            Track("Equip_Up", new Dictionary<string, object>()
            {
                {"MaxLevel", MapModel.Instance.GetTopMap()},
                {"Grade", PlayerModel.GetLevel()},
                {"EquiPlace", slot},
                {"EquipLevel", EquipLevel},
                {"PayNum", blueNum},
                {"EquipID", equipId},
            });
        }

        public void TrackGetItem(int id, string type, int itemAll)
        {
            Track("Item_Get", new Dictionary<string, object>
            {
                { "Item", id },
                { "Type", type },
                { "ItemAll", itemAll }
            },TrackPlatform.Thinking);
        }
        
        public void TrackUseItem(int id, string type)
        {
            Track("Item_Use", new Dictionary<string, object>
            {
                { "Item", id },
                { "Type", type }
            },TrackPlatform.Thinking);
        }

        public void TrackGetEquip(int id, string placement)
        {
            Track("Equip_Get", new Dictionary<string, object>
            {
                { "ID", id },
                { "Placement", placement }
            },TrackPlatform.Thinking);
        }

        public void TrackGetBlue(string type, int num, string placement)
        {
            Track("Blue_Get", new Dictionary<string, object>
            {
                { "Type", type },
                { "Num", num },
                { "Placement", placement }
            },TrackPlatform.Thinking);
        }
        
        public void TrackGetCoins(int CoinNum, string Placement ,string ConisType)
        {
            Track("Coins_Get", new Dictionary<string, object>
            {
                { "CoinNum", CoinNum },
                { "Placement", Placement },
                { "CoinsType", ConisType },
                { "MaxChapter", MapModel.Instance.GetTopMap() },
            },TrackPlatform.Thinking);
            // The profile counter is named after the coin type, so each currency keeps its own
            // total. For example, CoinNum 50 with type Gold adds 50 to Gold; a null type falls
            // back to the key CoinsType.
            UserAdd(new Dictionary<string, object>()
            {
                {ConisType ?? "CoinsType", CoinNum},
            });
        }
        
        public void TrackCoinsUse(int CoinNum, string Placement ,string CoinsType)
        {
            Track("Coins_Use", new Dictionary<string,object>()
            {
                {"CoinNum", CoinNum},
                { "Placement", Placement },
                {"CoinsType", CoinsType},
                { "MaxChapter", MapModel.Instance.GetTopMap() },
            },TrackPlatform.Thinking);
            // The amount is negated so the same per-currency counter goes down. For example,
            // spending 30 Gold adds -30 to Gold.
            UserAdd(new Dictionary<string, object>()
            {
                {CoinsType ?? "CoinsType", -CoinNum},
            });
        }
        
        public void TrackGetEnergy(string Type, int count)
        {
            Track("Energy_Get", new Dictionary<string, object>()
            {
                { "Type", Type },
                { "EnergyNum", count },
                { "MaxChapter", MapModel.Instance.GetTopMap() },
            },TrackPlatform.Thinking);
        }
        
        public void TrackCostEnergy(int energyNum)
        {
            Track("Energy_Use", new Dictionary<string,object>()
            {
                {"EnergyNum", energyNum}, 
                { "MaxChapter", MapModel.Instance.GetTopMap() },
            },TrackPlatform.Thinking);
        }

        public void TrackReceiveBox(string rewardType, string rewardItem)
        {
            Track("Box_Reward", new Dictionary<string, object>
            {
                { "RewardType", rewardType },
                { "MaxLevel", MapModel.Instance.GetTopMap() },
                { "rewardType", rewardItem }
            },TrackPlatform.Thinking);
        }

        public void TrackBoxChapter(string Chests)
        {
            Track("Box_Chapter", new Dictionary<string, object>()
            {
                {"Chests", Chests},
                { "MaxLevel", MapModel.Instance.GetTopMap() },
                
                { "BattleLevel", MapModel.Instance.GetTopLevel() }
            },TrackPlatform.Thinking);
        }

        public void TrackAdsClick(string type, string ui)
        {
            Track("Ads_Click", new Dictionary<string, object>
            {
                { "AdsType", type },
                { "OpenUi",ui },
                { "MaxLevel", MapModel.Instance.GetTopMap() },
            });
        }

        public void TrackAdsSuc(string type, string ui)
        {
            Track("Ads_Suc", new Dictionary<string, object>
            {
                { "AdsType", type },
                { "OpenUi",ui },
            });
        }
        
        public void TrackAdsReturn(string type, string ui)
        {
            Track("Ads_Return", new Dictionary<string, object>
            {
                { "AdsType", type },
                { "OpenUi",ui },
            });
            UserAdd(new Dictionary<string, object>()
            {
                {"AdsNum", 1},
            });
        }
        
        public void TrackInterstitial(string type)
        {
            // The count is raised and saved before sending, so the first interstitial reports
            // Times 1 and the count survives a restart.
            LocalDataManager.UserData.interstitialTimes++;
            LocalDataManager.UserData.Save();
            Track("Ads_Interstitial", new Dictionary<string, object>
            {
                { "AdsType", type },
                { "Times", LocalDataManager.UserData.interstitialTimes }
            });
        }
        
        public void TrackShoppingCommodityClick(string Commodity_ID, string Commodity_State)
        {
            Track("Shopping_Commodity_Click", new Dictionary<string, object>()
            {
                {"Commodity_ID",Commodity_ID},
                {"Commodity_State",Commodity_State}
            },TrackPlatform.Thinking);
        }

        public void TrackShoppingCpmmpdotyReward(string Commodity_ID, string ShopGoodsType, string buNum,
            string CommodityItem, string Dill_ID, string state, string price)
        {
            Track("Shopping_Commodity_Click", new Dictionary<string,object>()
            {
                {"Commodity_ID",Commodity_ID},
                {"ShopGoodsType",ShopGoodsType},
                {"BuyNum",buNum},
                {"CommodityItem",CommodityItem},
                {"Dill_ID",Dill_ID},
                {"Commodity_State",state},
                {"Price",price}
            },TrackPlatform.Thinking);
        }

        public void TrackGuide(int guideId)
        {
            Track("Guide_Entry", new Dictionary<string,object>()
            {
                {"Guide_Id", guideId},
            },TrackPlatform.Thinking);
        }
        #endregion

        #region 参数组装

        /// <summary>
        /// True when the stored loginDay equals today's day number from DateUtils.GetDays. Every
        /// event gets this value as IsNew unless the caller sets it.
        /// </summary>
        private bool IsNew()
        {
            return LocalDataManager.UserData.loginDay == DateUtils.GetDays();
        }


        #endregion


        #region SDK接口方法
        
        /// <summary>
        /// 开始计时个性化事件（用于统计事件耗时）
        /// </summary>
        private void TrackTime(string name)
        {
            // Starts a ThinkingAnalytics duration timer for the named event.
            ThinkingAnalyticsSDK.TimeEvent(name);
        }

        /// <summary>
        /// Builds the final payload and routes it. The caller's dictionary is changed in place, and
        /// properties the caller sets are never overwritten.
        /// </summary>
        private void Track(string name, 
            Dictionary<string, object> properties = null, 
            TrackPlatform platform = TrackPlatform.Thinking)
        {
            // A null argument becomes an empty dictionary, so the default keys below can still be
            // added.
            properties ??= new Dictionary<string, object>();
            
            // Added only when missing, so an explicit value from the caller, such as Chapter_ID in
            // TrackLevelVictory, takes priority.
            if (!properties.ContainsKey("IsNew"))
            {
                properties.Add("IsNew", IsNew());
            }
            if (!properties.ContainsKey("Chapter_ID"))
            {
                properties.Add("Chapter_ID", MapModel.Instance.GetCurMap());
            }

            // Logs the event name and every key/value pair, one per line, before it is sent.
            var logStr = $"Track: {name}";
            if (properties != null)
            {
                logStr += $":\n";
                foreach (var item in properties)
                {
                    logStr += $"{item.Key}: {item.Value}\n";
                }
            }
            GameInit.Framework.Logger.LogGreen(logStr);
            
            // The TrackPlatform value picks the SDK calls, and All sends the same dictionary to
            // both.
            switch (platform)
            {
                case TrackPlatform.Thinking:
                    ThinkingAnalyticsSDK.Track(name, properties);
                    break;
                case TrackPlatform.AppsFlyer:
                    AppsflyerSDK.SendEvent(name, properties);
                    break;
                case TrackPlatform.All:
                    ThinkingAnalyticsSDK.Track(name, properties);
                    AppsflyerSDK.SendEvent(name, properties);
                    break;
            }
        }

        /// <summary>
        /// This is public and static so that SDKModel can set the Source attribution property
        /// without an instance.
        /// </summary>
        public static void UserSet(Dictionary<string, object> properties)
        {
            ThinkingAnalyticsSDK.UserSet(properties);
        }

        /// <summary>
        /// Only the first value written for each property is kept; later calls do not change it.
        /// </summary>
        private static void UserSetOnce(Dictionary<string, object> properties)
        {
            ThinkingAnalyticsSDK.UserSetOnce(properties);
        }

        /// <summary>
        /// Adds each numeric value to the stored profile property. Negative numbers decrease it.
        /// </summary>
        private static void UserAdd(Dictionary<string, object> properties)
        {
            ThinkingAnalyticsSDK.UserAdd(properties);
        }
        #endregion
    }
}
