/*
 * Manages player progression and time-based resources on top of the shared LocalDataManager data.
 * This covers level-ups paid in experience items, idle rewards that accrue from the last claim
 * time, daily-limited sweeps, chapter level boxes and a regenerating power stat. Most amounts come
 * from ConstantConfig entries, and idle yields scale with the top map read from MapModel. Random
 * item entries are expanded through a weighted draw before being granted through ItemModel and
 * shown in a dialog. Daily limits compare a stored day number with DateUtils.GetDays and zero
 * their counter on a new day.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using DG.Tweening;

namespace GameHotfix.Game
{
    public class PlayerModel : DataModelBase<PlayerModel>
    {
        /// <summary>
        /// Only broadcasts; the menu type travels as the event payload.
        /// </summary>
        public void ChangeMainMenu(MenuType type)
        {
            DispatchEvent(PlayerEvent.MAIN_MENU_CHANGE, type);
        }

        /// <summary>
        /// Two events are dispatched in order: visibility first, then the skill point flag.
        /// </summary>
        public void ChangeTopViewVisible(bool visible, bool isShowSkillPoint = false)
        {
            DispatchEvent(PlayerEvent.TOP_VIEW_CHANGE, visible);
            DispatchEvent(PlayerEvent.SHOW_SAKILL_POINT, isShowSkillPoint);
        }

        public static int GetLevel()
        {
            return LocalDataManager.PlayerData.level;
        }

        /// <summary>
        /// Levels up at most once per call, using the config row for the current level. Its Exp
        /// cost must be covered by held experience items and actually paid before the level rises.
        /// The level is saved before rewards are granted, and the dialog shows the new level.
        /// Returns false when the level has no row or the cost cannot be paid.
        /// </summary>
        public static bool TryLevelUp()
        {
            UserLevelDef cfg = UserLevelConfig.Get(LocalDataManager.PlayerData.level);
            if (cfg != null)
            {
                int num = ItemModel.GetItemNum(ItemID.Exp);
                if (num >= cfg.Exp)
                {
                    if (ItemModel.Instance.Cost(ItemID.Exp, cfg.Exp))
                    {
                        LocalDataManager.PlayerData.level++;
                        LocalDataManager.PlayerData.Save();
                        ItemModel.Instance.Add("LevelUp", cfg.Rewards);
                        DialogManager.ShowLevelUpDialog(cfg.Rewards, LocalDataManager.PlayerData.level);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the count after the increment, so the first call returns 1.
        /// </summary>
        public static int AddPurchaseTimes()
        {
            LocalDataManager.PlayerData.buyTimes += 1;
            LocalDataManager.PlayerData.Save();
            return LocalDataManager.PlayerData.buyTimes;
        }

        public static float GetExpProgress()
        {
            UserLevelDef cfg = UserLevelConfig.Get(LocalDataManager.PlayerData.level);
            if (cfg != null)
            {
                int num = ItemModel.GetItemNum(ItemID.Exp);
                // Ratio of held experience to the cost of the next level, capped at 1; for
                // example, 50 of 200 gives 0.25. Returns 0 when the level has no config row.
                return Math.Min(1, num * 1f / cfg.Exp);
            }

            return 0;
        }

        //每小时的金币
        public static int GetIdleGoldPerHour()
        {
            var baseGold = ConstantConfig.Get(1007).Value;
            var rate = ConstantConfig.Get(1008).Value;
            // Grows linearly with the top map. For example, a base of 50 and a rate of 10 at top
            // map 4 give 50 + 10 * 3 = 80 per hour.
            return baseGold + rate * (MapModel.Instance.GetTopMap() - 1);
        }

        //每小时的金币经验
        public static int GoldIdleExpPerHour()
        {
            var baseGold = ConstantConfig.Get(1009).Value;
            var rate = ConstantConfig.Get(1010).Value;
            // Same linear formula as GetIdleGoldPerHour, using its own pair of config values.
            return baseGold + rate * (MapModel.Instance.GetTopMap() - 1);
        }

        public static int GetIdleTime()
        {
            var lastTime = LocalDataManager.UserData.lastIdleClaimTime;
            // Seconds since the last idle claim, capped at a configured number of hours converted
            // to seconds.
            return (int) Mathf.Min((DateUtils.GetSeconds() - lastTime),
                ConstantConfig.Get(1014).Value * 3600);
        }

        public static List<ItemData> GetIdleRewards()
        {
            var pass = GetIdleTime();
            // Drops the partial minute, so 3725 seconds count as 3720.
            pass = pass / 60 * 60;
            return GetIdleRewards(pass);
        }

        private static List<ItemData> GetIdleRewards(int time)
        {
            // Below a configured minimum number of minutes the result is empty, so short idle
            // periods yield nothing.
            if (time < 60 * ConstantConfig.Get(1018).Value)
            {
                return new List<ItemData>();
            }

            // Gold and experience are prorated per hour and rounded; at 100 per hour, 5400 seconds
            // gives 150. The two item counts use integer division, giving one item per full
            // configured number of hours and nothing for a partial period.
            var gold = (int) Mathf.Round(GetIdleGoldPerHour() * time / 3600f);
            var exp = (int) Mathf.Round(GoldIdleExpPerHour() * time / 3600f);
            var map = time / (3600 * ConstantConfig.Get(1012).Value);
            var equip = time / (3600 * ConstantConfig.Get(1013).Value);
            List<ItemData> rewards = new List<ItemData>();
            // Zero amounts are left out, so the list holds only rewards actually earned.
            if (gold > 0)
            {
                rewards.Add(new ItemData(ItemID.Gold, gold));
            }

            if (exp > 0)
            {
                rewards.Add(new ItemData(ItemID.Exp, exp));
            }

            if (map > 0)
            {
                rewards.Add(new ItemData(ItemID.RandomBlue, map));
            }

            if (equip > 0)
            {
                rewards.Add(new ItemData(ItemID.RandomEquip, equip));
            }

            return rewards;
        }

        /// <summary>
        /// Walks the list in order. An entry whose item type is RandomItem is replaced by the
        /// results of drawing its random table Count times through GetRandomItem. Every other entry
        /// is copied through unchanged.
        /// </summary>
        public List<ItemData> GetRandomRewards(List<ItemData> list)
        {
            List<ItemData> res = new List<ItemData>();
            foreach (var itemData in list)
            {
                var cfg = ItemConfig.Get(itemData.ConfigID);
                switch (cfg.Type)
                {
                    case ItemType.RandomItem:
                        var rewards = GetRandomItem(cfg.RandomId, itemData.Count);
                        foreach (var item in rewards)
                        {
                            res.Add(item);
                        }

                        break;
                    default:
                        res.Add(itemData);
                        break;
                }
            }

            return res;
        }

        public static List<ItemData> GetRandomItem(int randomId, int count)
        {
            List<ItemData> res = new List<ItemData>();
            Dictionary<int, ItemData> resCombo = new Dictionary<int, ItemData>();
            List<RaffleData> list = new List<RaffleData>();
            // Each matching table row gets a half-open slice of a running weight total. For
            // example, weights 10 and 30 give slices [0,10) and [10,40) and a total of 40.
            var weight = 0;
            foreach (var keyValuePair in RandomConfig.GetDefDic())
            {
                if (keyValuePair.Value.RandomId == randomId)
                {
                    RaffleData raffle = new RaffleData(keyValuePair.Key);
                    weight = raffle.Fill(weight, keyValuePair.Value.Weight);
                    list.Add(raffle);
                }
            }

            while (count > 0)
            {
                count--;
                // One roll per requested draw, uniform over [0, weight); a roll of 25 in the
                // example lands in the second slice. When no rows match, the list is empty and
                // nothing is picked.
                var index = UnityEngine.Random.Range(0, weight);
                foreach (RaffleData raffleData in list)
                {
                    if (raffleData.Select(index))
                    {
                        RandomDef def = RandomConfig.Get(raffleData.ID);
                        var rewards = ItemModel.GetRewards(def.Rewards);
                        foreach (ItemData data in rewards)
                        {
                            ItemDef cfg = ItemConfig.Get(data.ConfigID);
                            // Equipment items are added one by one; every other type is merged
                            // by config id.
                            if (cfg.Type == ItemType.Equip)
                            {
                                res.Add(data);
                            }
                            else
                            {
                                ItemData item;
                                if (resCombo.TryGetValue(data.ConfigID, out item))
                                {
                                    item.Count += data.Count;
                                }
                                else
                                {
                                    resCombo.Add(data.ConfigID, data);
                                }
                            }
                        }
                    }
                }
            }


            // Merged non-equipment entries are appended after all equipment, so the result is not
            // in draw order.
            foreach (KeyValuePair<int, ItemData> pair in resCombo)
            {
                res.Add(pair.Value);
            }

            return res;
        }

        public void ClaimIdleRewards()
        {
            // Rewards are computed from the old claim time before it is reset to now, and random
            // entries are expanded before anything is granted.
            var rewards = GetIdleRewards();
            var res = GetRandomRewards(rewards);
            LocalDataManager.UserData.lastIdleClaimTime = DateUtils.GetSeconds();
            LocalDataManager.UserData.Save();
            ItemModel.Instance.Add("IdleClaim", res);
            DispatchEvent(PlayerEvent.CLAIM_IDLE_REWARDS);
            DialogManager.ShowRewardsDialog(res);
        }

        public static List<ItemData> GetIdleSweepRewards()
        {
            // A sweep pays out a fixed configured number of hours, independent of the real idle
            // time.
            var time = ConstantConfig.Get(1011).Value * 3600;
            return GetIdleRewards(time);
        }

        /// <summary>
        /// Remaining sweeps for today. A new day zeroes the counter in memory without saving here.
        /// </summary>
        public int GetSweepRest()
        {
            int day = DateUtils.GetDays();
            if (LocalDataManager.UserData.lastSweepDay != day)
            {
                LocalDataManager.UserData.lastSweepDay = day;
                LocalDataManager.UserData.sweepNum = 0;
            }

            return ConstantConfig.Get(1016).Value - LocalDataManager.UserData.sweepNum;
        }


        public static bool CheckAdsSweep()
        {
            int day = DateUtils.GetDays();
            // True only when the stored ad sweep day is earlier than today, which allows one ad
            // sweep per day.
            return LocalDataManager.UserData.sweepAdsDay < day;
        }

        public void ClaimIdleSweepRewardsByAds()
        {
            if(!CheckAdsSweep())return;
            // The day is stamped and saved inside the ad callback, so the ad sweep counts as used
            // only once the callback runs. It does not touch the paid sweep counter.
            ADSModel.ShowRewardAds(delegate
            {
                LocalDataManager.UserData.sweepAdsDay = DateUtils.GetDays();
                LocalDataManager.UserData.Save();
                DoIdleSweep();
            }, "IdleSweepADS", "Idle");
        }

        public void ClaimIdleSweepRewards()
        {
            int day = DateUtils.GetDays();
            if (LocalDataManager.UserData.lastSweepDay != day)
            {
                LocalDataManager.UserData.lastSweepDay = day;
                LocalDataManager.UserData.sweepNum = 0;
            }

            // The daily limit is checked before any cost is taken, so a blocked sweep charges
            // nothing.
            if (LocalDataManager.UserData.sweepNum >= ConstantConfig.Get(1016).Value)
            {
                return;
            }

            // Currency 209002 is charged once the daily limit allows the sweep.
            if (!ItemModel.Instance.Cost(ItemID.Power, ConstantConfig.Get(1017).Value, "IdleSweep"))
            {
                UITipView.AddTips(1019);
                return;
            }

            // The counter rises only after a successful payment.
            LocalDataManager.UserData.sweepNum++;
            LocalDataManager.UserData.Save();
            DoIdleSweep();
        }

        private void DoIdleSweep()
        {
            var rewards = GetIdleSweepRewards();
            var res = GetRandomRewards(rewards);
            ItemModel.Instance.Add("IdleSweep", res);
            DispatchEvent(PlayerEvent.CLAIM_IDLE_SWEEP_REWARDS);
            DialogManager.ShowRewardsDialog(res);
            // Also raises MapModel's "MapChange" event after the rewards dialog.
            MapModel.Instance.DispatchEvent("MapChange");
        }

        public int GetLevelBoxId()
        {
            // A stored zero is treated as unset and replaced with box id 1, which is saved.
            if (LocalDataManager.PlayerData.levelBoxId == 0)
            {
                LocalDataManager.PlayerData.levelBoxId = 1;
                LocalDataManager.PlayerData.Save();
            }

            return LocalDataManager.PlayerData.levelBoxId;
        }

        private static int GetLevelBoxTime()
        {
            return LocalDataManager.BattleData.bestRecord;
        }

        public bool CheckLevelBoxUnlock()
        {
            var id = GetLevelBoxId();
            var def = LevelBoxConfig.Get(id);
            var unlock = false;
            var topMap = MapModel.Instance.GetTopMap();
            // A box unlocks outright once the top map is past its required map. On that map
            // itself, type 1 compares the top level with the box's Value, and type 2 compares the
            // top map with Value. Any other type stays locked.
            if (topMap > def.Level)
            {
                unlock = true;
            }
            else if (topMap == def.Level)
            {
                switch (def.Type)
                {
                    case 1:
                        unlock = MapModel.Instance.GetTopLevel() >= def.Value;
                        break;
                    case 2:
                        unlock = topMap > def.Value;
                        break;
                }
            }

            return unlock;
        }

        public bool ClaimLevelBox()
        {
            if (!CheckLevelBoxUnlock())
            {
                return false;
            }

            var id = GetLevelBoxId();
            var def = LevelBoxConfig.Get(id);
            // The stored id moves to the next box and is saved before the rewards are granted.
            LocalDataManager.PlayerData.levelBoxId = def.Next;
            LocalDataManager.PlayerData.Save();
            var rewards = ItemModel.GetRewards(def.Rewards);
            var res = GetRandomRewards(rewards);
            ItemModel.Instance.Add("Box_Chapter", res);
            DialogManager.ShowRewardsDialog(res);
            var rewardsText = "";
            foreach (var item in res)
            {
                // Each reward becomes "id|count" followed by two spaces, for example "101|5  ",
                // and all of them are concatenated for analytics.
                rewardsText += $"{item.ConfigID}|{item.Count}  ";
            }

            AnalyticsModel.Instance.TrackBoxChapter(rewardsText);
            return true;
        }

        /// <summary>
        /// Regeneration interval in seconds, taken from a configured number of minutes.
        /// </summary>
        private static int POWER_CD => ConstantConfig.Get(1025).Value * 60;
        public static int RecMaxPower => ConstantConfig.Get(1026).Value;

        public static int GetPowerNum()
        {
            // At or above the cap nothing regenerates, and the timestamp is left as it is.
            var num = LocalDataManager.PlayerData.powerNum;
            if (num >= RecMaxPower)
                return num;
            int lastTime = (int) (DateUtils.GetSeconds() - LocalDataManager.PlayerData.powerTime);
            // Counts whole intervals elapsed since powerTime; a partial interval grants nothing
            // yet.
            int addNum = lastTime / POWER_CD;
            if (addNum == 0)
            {
                return num;
            }

            var finNum = Math.Min(num + addNum, RecMaxPower);
            // Keeps progress toward the next point. With a 300-second interval, 1000 seconds
            // elapsed and power 3 under a cap of 10, three points are added to make 6, and
            // powerTime becomes now minus 100. Reaching the cap instead restarts the timer at now.
            var seconds = DateUtils.GetSeconds() - lastTime % POWER_CD;
            LocalDataManager.PlayerData.powerTime = finNum == RecMaxPower ? DateUtils.GetSeconds() : seconds;
            // Only the amount actually granted after capping is reported to analytics.
            if (finNum != LocalDataManager.PlayerData.powerNum)
            {
                AnalyticsModel.Instance.TrackGetEnergy("Time", finNum - LocalDataManager.PlayerData.powerNum);
            }

            LocalDataManager.PlayerData.powerNum = finNum;
            LocalDataManager.PlayerData.Save();
            return finNum;
        }

        public static bool CostPower(string placement, int costNum)
        {
            // Refreshes regeneration first, so the check uses the current amount.
            var num = GetPowerNum();
            if (num >= costNum)
            {
                // Power at or above the cap had no running timer, so spending from there starts
                // the regeneration clock now.
                if (num >= RecMaxPower)
                {
                    LocalDataManager.PlayerData.powerTime = DateUtils.GetSeconds();
                }

                LocalDataManager.PlayerData.powerNum -= costNum;
                LocalDataManager.PlayerData.Save();
                AnalyticsModel.Instance.TrackCostEnergy(costNum);
                return true;
            }

            return false;
        }

        public static double GetNextPowerTime()
        {
            // Seconds left until powerTime plus one interval.
            return LocalDataManager.PlayerData.powerTime + POWER_CD - DateUtils.GetSeconds();
        }

        public static void ExchangePower()
        {
            int day = DateUtils.GetDays();
            // The stored day is reset whenever it differs from today.
            if (LocalDataManager.UserData.powerExchangeDay != day)
            {
                LocalDataManager.UserData.powerExchangeDay = day;
                LocalDataManager.UserData.powerExchangeTimes = 0;
            }

            if (LocalDataManager.UserData.powerExchangeTimes >= ConstantConfig.Get(1022).Value)
            {
                return;
            }

            // The exchange count rises only when the payment succeeds; at the daily limit nothing
            // is charged.
            if (ItemModel.Instance.Cost(209003, ConstantConfig.Get(1020).Value, "ExchangePower"))
            {
                AddPower(ConstantConfig.Get(1021).Value, "Stores");
                LocalDataManager.UserData.powerExchangeTimes++;
                LocalDataManager.UserData.Save();
            }
        }

        public static void ClaimAdsPower()
        {
            int day = DateUtils.GetDays();
            if (LocalDataManager.UserData.powerAdsDay != day)
            {
                LocalDataManager.UserData.powerAdsDay = day;
                LocalDataManager.UserData.powerAdsTimes = 0;
            }

            // Daily limit check. The count is saved before the power is added.
            if (LocalDataManager.UserData.powerAdsTimes >= ConstantConfig.Get(1024).Value)
            {
                return;
            }

            LocalDataManager.UserData.powerAdsTimes++;
            LocalDataManager.UserData.Save();
            AddPower(ConstantConfig.Get(1023).Value, "Ads");
        }

        /// <summary>
        /// Adds without clamping, so power can exceed the regeneration cap. Reaching the cap resets
        /// powerTime to now, and GetPowerNum then leaves it alone until power drops below the cap.
        /// </summary>
        public static void AddPower(int count, string placement)
        {
            LocalDataManager.PlayerData.powerNum += count;
            if (LocalDataManager.PlayerData.powerNum >= RecMaxPower)
            {
                LocalDataManager.PlayerData.powerTime = DateUtils.GetSeconds();
            }

            AnalyticsModel.Instance.TrackGetEnergy(placement, count);
            LocalDataManager.PlayerData.Save();
        }

        public static int GetExchangePowerTimes()
        {
            int day = DateUtils.GetDays();
            // Resets only when the stored day is earlier than today, unlike ExchangePower, and the
            // reset is saved. Returns the remaining exchanges.
            if (LocalDataManager.UserData.powerExchangeDay < day)
            {
                LocalDataManager.UserData.powerExchangeDay = day;
                LocalDataManager.UserData.powerExchangeTimes = 0;
                LocalDataManager.UserData.Save();
            }

            return ConstantConfig.Get(1022).Value - LocalDataManager.UserData.powerExchangeTimes;
        }


        public static int GetAdsPowerTimes()
        {
            int day = DateUtils.GetDays();
            // Uses the same earlier-day reset as GetExchangePowerTimes, applied to ad grants, and
            // returns the remaining count.
            if (LocalDataManager.UserData.powerAdsDay < day)
            {
                LocalDataManager.UserData.powerAdsDay = day;
                LocalDataManager.UserData.powerAdsTimes = 0;
                LocalDataManager.UserData.Save();
            }

            return ConstantConfig.Get(1024).Value - LocalDataManager.UserData.powerAdsTimes;
        }
    }
}
