/*
 * Talent logic built on LocalDataManager.TalentData and TalentConfig. It reports talent status,
 * checks the gold cost of the current talent target and performs the upgrade. It also sums
 * attribute bonuses across every learned talent level. Opening and closing the upgrade view, and
 * upgrade results, are announced as TalentEvent types. UpgradeTalent spends gold only after
 * CheckUpgrade returns 0.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class TalentModel : DataModelBase<TalentModel>
    {
        public void OpenTalentUpgrade(TalentDef cfg, Vector3 position)
        {
            DispatchEvent(new TalentEvent(TalentEvent.OpenTalentUpgrade, cfg, position));
        }

        public void CloseTalentUpgrade()
        {
            DispatchEvent(TalentEvent.CloseTalentUpgrade);
        }

        /// <summary>
        /// The checks run in order. A player level below LevelNeed gives Lock. This def being the
        /// current target gives Waiting. A talent level below cfg.Level gives Lock. Otherwise the
        /// result is Unlock. Because the Waiting check comes first, the current target is never
        /// reported as Lock by the level check.
        /// </summary>
        public TalentStatus GetTalentStatus(TalentDef cfg)
        {
            if (cfg.LevelNeed > PlayerModel.GetLevel())
            {
                return TalentStatus.Lock;
            }

            int lv = LocalDataManager.TalentData.Level(cfg.TalentId);
            if (LocalDataManager.TalentData.CurTalentId == cfg.ID)
            {
                return TalentStatus.Waiting;
            }

            if (lv < cfg.Level)
            {
                return TalentStatus.Lock;
            }

            return TalentStatus.Unlock;
        }

        public static List<int> GetTalentList()
        {
            // The list is padded with 0 at both ends, so n defined talents give n+2 entries.
            List<int> list = new List<int> {0};
            foreach (KeyValuePair<int,TalentDef> kv in TalentConfig.GetDefDic())
            {
                list.Add(kv.Key);
            } 
            list.Add(0);

            return list;
        }

        private TalentDef GetLevelUpCost()
        {
            return TalentConfig.Get(LocalDataManager.TalentData.CurTalentId);
        }

        /// <summary>
        /// Returns 3 when no def exists for the current talent id, 0 when gold covers CoinCost, and
        /// 1 otherwise.
        /// </summary>
        public int CheckUpgrade()
        {
            TalentDef def = GetLevelUpCost();
            if (def == null)
            {
                return 3;
            }

            return ItemModel.CheckItemEnough(ItemID.Gold, def.CoinCost) ? 0 : 1;
        }

        public bool CheckUpgradeRedDot()
        {
            TalentDef def = GetLevelUpCost();
            if (def == null)
            {
                return false;
            }
            // The red dot shows only when gold suffices and the current def's status is Waiting.
            var status = DataModelBase<TalentModel>.Instance.GetTalentStatus(def);

            return CheckUpgrade() == 0 && status == TalentStatus.Waiting;
        }

        /// <summary>
        /// Gold is spent before LevelUp. Listeners then receive the upgraded talent id and a badge
        /// change, and the upgrade view is asked to close.
        /// </summary>
        public void UpgradeTalent()
        {
            if (CheckUpgrade() != 0)
            {
                return;
            }

            TalentDef def = GetLevelUpCost();
            DataModelBase<ItemModel>.Instance.Cost(ItemID.Gold, def.CoinCost, "UpgradeTalent", true);
            LocalDataManager.TalentData.LevelUp(def);
            DispatchEvent(TalentEvent.UpdateTalent, def.TalentId);
            DispatchEvent(TalentEvent.OnBadgeChanged);
            CloseTalentUpgrade();
        }

        /// <summary>
        /// For each learned talent, adds each attribute across levels 1 to its current level, then
        /// keeps only attr's total. Levels giving 5 and 7 for attr add 12 to value.
        /// </summary>
        public static float GetAttribute(int attr)
        {
            float value = 0;
            foreach (TalentUnit unit in LocalDataManager.TalentData.talents)
            {
                Dictionary<int, float> dictionary = new Dictionary<int, float>();
                for (int i = 1; i <= unit.Level; i++)
                {
                    TalentDef cfg = GetTalentCfg(unit.ID, i);
                    Dictionary<int, float> attrs = AttributeModel.ParseAttrStr(cfg.AttrKey, cfg.AttrValue);
                    foreach (var kv in attrs)
                    {
                        if (dictionary.ContainsKey(kv.Key))
                        {
                            dictionary[kv.Key] += kv.Value;
                        }
                        else
                        {
                            dictionary.Add(kv.Key, kv.Value);
                        }
                    }
                }

                if (dictionary.TryGetValue(attr, out var v))
                {
                    value += v;
                }
            }

            return value;
        }
        
        static TalentDef GetTalentCfg(int id, int level)
        {
            // Config ids combine talent id and level as id*1000+level, so talent 3 at level 2 is
            // 3002; levels must stay below 1000 for ids not to collide.
            return TalentConfig.Get(id * 1000 + level);
        }
    }
}
