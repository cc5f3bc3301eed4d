/*
 * Adds and spends the player's items and currencies, which are stored in
 * LocalDataManager.PlayerData.items. Reward strings are parsed into ItemData lists, and each entry
 * goes through the single-item Add, which routes by config type: plain items change their stack
 * count, while Blue and Equip items go to WeaponsModel. Power is kept by PlayerModel rather than
 * in the item list. After a change the data is saved, ItemChange may be dispatched, red-dot and
 * shop events are raised for the related currencies, and analytics record gains and spends.
 */
using GameHotfix.Framework;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace GameHotfix.Game
{
    public class ItemModel : DataModelBase<ItemModel>
    {
        /// <summary>
        /// Searches the saved items one by one. A missing ID yields a new zero-count item that is
        /// appended only when add is true, so plain lookups do not grow the list.
        /// </summary>
        private static ItemData GetItem(int configId, bool add = false)
        {
            foreach (var item in LocalDataManager.PlayerData.items)
            {
                if (item.ConfigID == configId)
                {
                    return item;
                }
            }
            var res = new ItemData(configId, 0);
            if (add)
            {
                LocalDataManager.PlayerData.items.Add(res);
            }
            return res;
        }

        public static int GetItemNum(int id)
        {
            switch (id)
            {
                case ItemID.Power:
                    return PlayerModel.GetPowerNum();
            }
            var itemData = GetItem(id);
            return itemData.Count;
        }

        public void Add(string placement, string keys, string nums, bool isNotify = true)
        {
            Add(placement, GetRewards(keys, nums), isNotify);
        }

        public void Add(string placement, string rewards, bool isNotify = true)
        {
            Add(placement, GetRewards(rewards), isNotify);
        }

        public void Add(string placement, List<ItemData> rewards, bool isNotify = true)
        {
            foreach (var item in rewards)
            {
                Add(placement, item.ConfigID, item.Count, isNotify);
            }
        }

        public static List<ItemData> GetRewards(string keys, string nums)
        {
            List<ItemData> rewards = new List<ItemData>();
            // Keys and nums are parallel comma lists paired by index: keys "1,2,3" with nums "5,6"
            // give (1,5) and (2,6), and any extra nums are ignored. int.Parse throws on a
            // non-numeric entry.
            var keyList = keys.Split(',');
            var numList = nums.Split(',');
            for (int i = 0; i < keyList.Length; i++)
            {
                if (numList.Length < i + 1)
                {
                    break;
                }
                rewards.Add(new ItemData(int.Parse(keyList[i]), int.Parse(numList[i])));
            }
            return rewards;
        }

        public static List<ItemData> GetRewards(string awards)
        {
            List<ItemData> rewards = new List<ItemData>();
            // Each comma-separated entry is an id|count pair, as in "1|100,2|5"; entries that do
            // not give exactly two numbers are skipped.
            var items = awards.Split(',');
            foreach (var item in items)
            {
                var d = item.ToListInt('|');
                if (d.Count == 2)
                {
                    rewards.Add(new ItemData(d[0], d[1]));
                }
            }
            return rewards;
        }
        public static string GetRewards(List<ItemData> list)
        {
            // Produces the same id|count format: [(1,100),(2,5)] becomes "1|100,2|5", and an empty
            // list gives an empty string.
            string res = string.Empty;
            foreach (var item in list)
            {
                if (res != string.Empty)
                {
                    res += ",";
                }
                res += item.ConfigID.ToString() + "|" + item.Count.ToString();
            }
            return res;
        }

        public void Add(string placement, int id, int add = 1, bool isNotify = true)
        {
            // Negative amounts are ignored; zero still saves and notifies.
            if (add < 0)
            {
                return;
            }
            var cfg = ItemConfig.Get(id);

            switch (cfg.Type)
            {
                case (int)ItemType.Item:
                    // Power is not stored as a stack; PlayerModel.AddPower below receives it.
                    if (id != ItemID.Power)
                    {
                        var item = GetItem(id, true);
                        item.Count += add;
                    }
                    switch (id)
                    {
                        case ItemID.Exp://经验
                            // Keeps levelling while TryLevelUp succeeds, so one large Exp grant
                            // can raise several levels.
                            while (PlayerModel.TryLevelUp()) { }
                            break;
                        case ItemID.Power://体力
                            PlayerModel.AddPower(add, placement);
                            break;
                    }
                    break;
                case (int)ItemType.Blue:
                    // Blue and Equip rewards return early and skip the save, ItemChange, red-dot
                    // and analytics steps below.
                    WeaponsModel.Instance.AddBlue(placement, (Equipment.SlotType)cfg.Slot, add, isNotify);
                    return;
                case (int)ItemType.Equip:
                    WeaponsModel.Instance.AddNewEquip(placement, cfg.EquipId);
                    return;
            }

            LocalDataManager.PlayerData.Save();
            if (isNotify)
            {
                // GetItem is called again so that listeners receive the stored stack.
                DispatchEvent(ItemEvent.ItemChange, GetItem(id));
            }
            if (id == ItemID.Gold || id == ItemID.Exp)
                PlayerModel.Instance.DispatchEvent(PlayerEvent.RED_DOT_TALENT);
            if (id == ItemID.Gold || cfg.Type == 2)
                PlayerModel.Instance.DispatchEvent(PlayerEvent.RED_DOT_EQUIP);
            if (id == ItemID.GoldKey)
            {
                ShopModel.Instance.DispatchEvent(ShopEvent.SHOP_KEYGLOF_CHANGE);
            }
            //奖励统计
            switch (id)
            {
                case ItemID.Gold:
                case ItemID.Diamond:
                    AnalyticsModel.Instance.TrackGetCoins(add, placement, id.ToString());
                    break;
                case ItemID.GoldKey:
                case ItemID.TalentSkill:
                case ItemID.RandomBlue:
                    // Item analytics receive the count after the addition.
                    AnalyticsModel.Instance.TrackGetItem(id, placement, GetItemNum(id));
                    break;
            }
        }

        public bool Cost(int id, int cost, string placement = "", bool isNotify = true)
        {
            // A shortage changes nothing and returns false; the 1015 tip shows for every item
            // except Power.
            if (GetItemNum(id) < cost)
            {
                if (id != ItemID.Power)//消耗体力Tips显示购买体力提示，其他物品不足Tips
                {
                    UITipView.AddTips(1015);
                }

                return false;
            }

            var item = GetItem(id);
            switch (id)
            {
                case ItemID.Power:
                    // Power is spent through PlayerModel; other items decrement their stack and
                    // save.
                    PlayerModel.CostPower(placement, cost);
                    break;
                default:
                    item.Count -= cost;
                    LocalDataManager.PlayerData.Save();
                    break;
            }
            if (isNotify)
            {
                DispatchEvent(ItemEvent.ItemChange, item);
            }
            if (id == ItemID.Gold)
            {
                PlayerModel.Instance.DispatchEvent(PlayerEvent.RED_DOT_ActiveSkill);
                PlayerModel.Instance.DispatchEvent(PlayerEvent.RED_DOT_TALENT);
            }

            //消耗统计
            switch (id)
            {
                case ItemID.Gold:
                case ItemID.Diamond:
                    AnalyticsModel.Instance.TrackCoinsUse(cost, placement, id.ToString());
                    break;
                case ItemID.GoldKey:
                case ItemID.TalentSkill:
                case ItemID.RandomBlue:
                    AnalyticsModel.Instance.TrackUseItem(id, placement);
                    break;
            }

            return true;
        }

        public static bool CheckItemEnough(int id, int cost)
        {
            return GetItemNum(id) >= cost;
        }
    }
}
