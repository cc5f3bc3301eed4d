/*
 * Keeps the player's active skills in LocalDataManager.ActiveSkillData. activeSkills lists learned
 * units with their levels, and curAciveSkills holds the equipped slot IDs. Levels read through
 * GetLevel become table keys: SkillLevelConfig uses skillID*100+level, and SkillTalentConfig uses
 * an ID built from the element type, the last digit of the skill ID and the level. Learning and
 * upgrading first pass CheckUpgradeOrLear, then spend items, track analytics, change the saved
 * data and save it. The red-dot checks run the same checks over every active skill in SkillConfig.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class ActiveSkillModel : DataModelBase<ActiveSkillModel>
    {
        public const int MAXLEVEL = 5;

        /// <summary>
        /// Returns four slots in equipped order. A slot whose ID matches no learned skill stays
        /// null, and each matched unit's Level is overwritten with the capped value from GetLevel.
        /// </summary>
        public ActiveSkillUnit[] GetCurActiveSkill()
        {
            ActiveSkillUnit[] activeSkillUnits = new ActiveSkillUnit[4];
            int[] curAciveSkills = LocalDataManager.ActiveSkillData.curAciveSkills;
            for (int i = 0; i < LocalDataManager.ActiveSkillData.curAciveSkills.Length; i++)
            {
                foreach (var item in LocalDataManager.ActiveSkillData.activeSkills)
                {
                    if (curAciveSkills[i] == item.ID)
                    {
                        activeSkillUnits[i] = item;
                        item.Level = GetLevel(item.ID);
                        
                    }
                }
            }
            
            return activeSkillUnits;
        }

        /// <summary>
        /// Does nothing if the skill already sits in any slot, so one skill never fills two slots.
        /// Otherwise it writes the skill at index and saves.
        /// </summary>
        public void SetCurActiveSkill(int index,ActiveSkillUnit activeSkillUnit)
        {
            foreach (var item in LocalDataManager.ActiveSkillData.curAciveSkills)
            {
                if(item==activeSkillUnit.ID)
                {
                    return;
                }
            }
            LocalDataManager.ActiveSkillData.curAciveSkills[index] = activeSkillUnit.ID;
            LocalDataManager.ActiveSkillData.Save();
        }


        /// <summary>
        /// Only SkillConfig entries of the active type with IDs from 80010 to 80200 inclusive
        /// count.
        /// </summary>
        public List<int> GetAllActiveSkill()
        {
            List<int> res = new List<int>();
            foreach (var item in SkillConfig.GetDefDic())
            {
                if (item.Value.Type == (int)RogueType.Active && item.Value.ID >= 80010 && item.Value.ID <= 80200)
                {
                    res.Add(item.Key) ;
                }
            }

            return res;
        }

        /// <summary>
        /// A learned skill's level is capped at 5, the same as MAXLEVEL. An unlearned skill reports
        /// 1, so it reads level 1 rows.
        /// </summary>
        public int GetLevel(int id)
        {
            foreach (var item in LocalDataManager.ActiveSkillData.activeSkills)
            {
                if (item.ID == id)
                {
                    return Mathf.Min(item.Level, 5);
                }
            }

            return 1;
        }

        /// <summary>
        /// Learned means an entry with this ID exists in activeSkills.
        /// </summary>
        public bool IsUnLock(int id)
        {
            foreach (var item in LocalDataManager.ActiveSkillData.activeSkills)
            {
                if (item.ID == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns {skill points, gold}. Both are 0 when no talent row exists or the row has NextId
        /// 0, which callers read as nothing left to buy.
        /// </summary>
        public int[] GetCost(ActiveSkillUnit skillUnit)
        {
            int[] res = new int[2] {  0, 0 };
            int upGradeID = GetUpGradeID(skillUnit);
            if (SkillTalentConfig.Get(upGradeID) == null)
                return res;
            if (SkillTalentConfig.Get(upGradeID).NextId == 0)
                return res;
            
            res[0] = SkillTalentConfig.Get(upGradeID).SkillPoint;
            res[1] = SkillTalentConfig.Get(upGradeID).CoinCost;
            return res;
        }



        /// <summary>
        /// Same rule as the overload above, for a talent ID the caller already has.
        /// </summary>
        public int[] GetCost(int upGradeID)
        {
            int[] res = new int[2] { 0, 0 };
            if (SkillTalentConfig.Get(upGradeID) == null)
                return res;
            if (SkillTalentConfig.Get(upGradeID).NextId == 0)
                return res;
            res[0] = SkillTalentConfig.Get(upGradeID).SkillPoint;
            res[1] = SkillTalentConfig.Get(upGradeID).CoinCost;
            return res;
        }

        /// <summary>
        /// Uses only the last digit of the skill ID. For example, a skill of type value t with ID
        /// 80012 at level 3 gives t*1000+200+3. Before learning, the level part is 0, so the learn
        /// cost sits at t*1000+200.
        /// </summary>
        public int GetUpGradeID(ActiveSkillUnit skillUnit)
        {
            int type = (int)skillUnit.Type;
            int skillLast = skillUnit.ID % 10;
            if (IsUnLock(skillUnit.ID))
                return type * 1000 + skillLast * 100 + GetLevel(skillUnit.ID);
            else
                return type * 1000 + skillLast * 100;
        }

        /// <summary>
        /// Key into SkillLevelConfig. For example, 80012 at level 2 gives 8001202.
        /// </summary>
        public int GetSkillLevelID(int skillID)
        {
            return skillID * 100 + GetLevel(skillID);
        }

        /// <summary>
        /// The type comes from ID bands of 50 above 80000. 80010 gives 10/50+1 = 1 and 80060 gives
        /// 2, and the result is cast straight to ActiveSkillType.
        /// </summary>
        public ActiveSkillType GetType(int skillid)
        {
            int tmp = skillid - 80000;
            int type = tmp / 50;
            return (ActiveSkillType)(type + 1);
        }

        /// <summary>
        /// Passes only if the talent row exists with a non-zero NextId, CheckUnLock passes, and the
        /// player holds at least each non-zero cost.
        /// </summary>
        public bool CheckUpgradeOrLear(ActiveSkillUnit skillUnit)
        {
            int uid = GetUpGradeID(skillUnit);
            if (SkillTalentConfig.Get(uid) == null)
                return false;
            if (SkillTalentConfig.Get(uid).NextId == 0)
                return false;
            if (!CheckUnLock(skillUnit))
                return false;
            int[] needs = GetCost(skillUnit);
            if (needs[0] > 0)
            {
                if (needs[0] > ItemModel.GetItemNum((int)ItemID.TalentSkill))
                    return false;
            }

            if (needs[1] > 0)
            {
                if (needs[1] > ItemModel.GetItemNum((int)ItemID.Gold))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The level need defaults to 99 when there is no talent row. PreSkills/100 gives a skill
        /// ID; for example, 8001203/100 = 80012. A zero prerequisite passes, and a positive one
        /// passes only when that skill is learned.
        /// </summary>
        public bool CheckUnLock(ActiveSkillUnit skillUnit)
        {
            int levelNeed = 99;
            int tmp = GetUpGradeID(skillUnit);

            if (SkillTalentConfig.Get(tmp) != null)
                levelNeed = SkillTalentConfig.Get(tmp).LevelNeed;
            if (levelNeed > PlayerModel.GetLevel())
                return false;
            int preSkill =SkillTalentConfig.Get(tmp).PreSkills/100;
            if (preSkill > 0)
            {
                foreach (var item in LocalDataManager.ActiveSkillData.activeSkills)
                {
                    if (preSkill == item.ID)
                    {
                        return true;
                    }
                }
            }
            return preSkill == 0;

        }


        /// <summary>
        /// true:升级成功  false：升级失败
        /// </summary>
        /// <param name="skillUnit"></param>
        public bool Upgrade(ActiveSkillUnit skillUnit)
        {
            // Costs are spent before the level rises. Every learned entry with this ID gets +1,
            // and the data is saved once at the end.
            if (!CheckUpgradeOrLear(skillUnit))
                return false;
            bool isUnLock = IsUnLock(skillUnit.ID);
            int[] needs = GetCost(skillUnit);
                if (needs[0] > 0)
                {
                    ItemModel.Instance.Cost((int)ItemID.TalentSkill, needs[0],
                        "ActiveSkillLevelUp", true);
                    AnalyticsModel.Instance.TrackActiveSkillUp(needs[0], ((int)skillUnit.Type).ToString()+"_"+skillUnit.ID.ToString(), "TalentSkill");
                }

                if (needs[1] > 0)
                {
                    ItemModel.Instance.Cost((int)ItemID.Gold, needs[1],
                         "ActiveSkillLevelUp", true);
                    AnalyticsModel.Instance.TrackActiveSkillUp(needs[1], ((int)skillUnit.Type).ToString() + "_" + skillUnit.ID.ToString(), "Coin");
                }

            foreach (var item in LocalDataManager.ActiveSkillData.activeSkills)
            {
                if (item.ID == skillUnit.ID)
                {
                    item.Level+=1;
                }
            }
            LocalDataManager.ActiveSkillData.Save();


            return true;

        }

        /// <summary>
        /// true:学习成功  false：学习失败
        /// </summary>
        /// <param name="skillUnit"></param>
        public bool LearSkill(ActiveSkillUnit skillUnit)
        {
            // The payment is the same as in Upgrade. Adding the unit makes IsUnLock true and makes
            // GetLevel return its stored Level.
            if (!CheckUpgradeOrLear(skillUnit))
                return false;
            int[] needs = GetCost(skillUnit);
            bool isUnLock = IsUnLock(skillUnit.ID);
            if (needs[0] > 0)
            {
                ItemModel.Instance.Cost((int)ItemID.TalentSkill, needs[0],
                    "ActiveSkillLevelUp", true);
                AnalyticsModel.Instance.TrackActiveSkillUp(needs[0], ((int)skillUnit.Type).ToString() + "_" + skillUnit.ID.ToString(), "TalentSkill");
            }

            if (needs[1] > 0)
            {
                ItemModel.Instance.Cost((int)ItemID.Gold, needs[1],
                     "ActiveSkillLevelUp", true);
                AnalyticsModel.Instance.TrackActiveSkillUp(needs[1], ((int)skillUnit.Type).ToString() + "_" + skillUnit.ID.ToString(), "Coin");
            }


            LocalDataManager.ActiveSkillData.activeSkills.Add(skillUnit);
            LocalDataManager.ActiveSkillData.Save();

            return true;

        }

        /// <summary>
        /// Returns false when all four slots hold a non-zero ID. Otherwise it is true only when
        /// fewer slots are filled than skills are learned; for example, 2 filled and 3 learned
        /// gives true.
        /// </summary>
        public bool CheckEquipSkillRedPoint()
        {
            // 获取有几个技能框
            int currentHave = 0;
            foreach (var item in LocalDataManager.ActiveSkillData.curAciveSkills)
            {
                if(item!=0)currentHave++;
            }
            if (currentHave == 4) return false;
            // 获取解锁技能数量
            if (currentHave < LocalDataManager.ActiveSkillData.activeSkills.Count)
                return true; 
            return false;
        }


        /// <summary>
        /// Builds a temporary unit for each configured active skill, with its derived type and
        /// current level, and returns true at the first one that can be learned or upgraded now. If
        /// none can, the equip red point decides.
        /// </summary>
        public bool CheckActiveSkillRedDot()
        {
            // 检查是否有资源足够的技能可以学习，检查是否有资源足够的技能可以升级。
            List<ActiveSkillUnit> activeSkillUnits = LocalDataManager.ActiveSkillData.activeSkills;
            var activeIDs = GetAllActiveSkill();

            foreach (var item in activeIDs)
            {
                var type = GetType(item);
                var level = GetLevel(item);
                ActiveSkillUnit skill = new ActiveSkillUnit(item, type, level);
                if (CheckUnLock(skill)) {
                    if (CheckUpgradeOrLear(skill))
                        return true;
                }

            }

            return CheckEquipSkillRedPoint();

        }


    }
}
