/*
 * Tracks the skills (rogues) a hero holds during a run, grouped by RogueType, and builds the
 * weighted choices offered at each pick. Init must run first: it resets the three type lists and
 * seeds them through AddRouge with the hero or weapon skill, equipped skills and current active
 * skills. AddRouge either puts a new skill into effect or levels up one already held, then raises
 * "RogueSelect". GetSelectRogues reads the held lists to build candidate pools and draws up to
 * three by weight. Once every type is full and maxed, it offers the HP skill alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class RogueModel : DataModelBase<RogueModel>
    {
        /// <summary>
        /// Special skill that is cast and announced on each pick but never stored or levelled;
        /// config pools leave it out, and it is the sole offer once IsMaxLevel holds.
        /// </summary>
        public const int HP_SKILL_ID = 60028;
        /// <summary>
        /// Held rogues per type; Init creates empty lists for Active, Hand and Weapon, and AddRouge
        /// adds a list for any other type it meets.
        /// </summary>
        private readonly Dictionary<RogueType, List<Rogue>> _roguesDict = new Dictionary<RogueType, List<Rogue>>();
        
        /// <summary>
        /// The hero's main skill; TriggerEquipSkill skips it, and AddRouge moves it to a new
        /// ultimate that matches the hero's own ultimate.
        /// </summary>
        private int _heroSkillId;
        
        /// <summary>
        /// Cap on base skills per type: Hand allows 4, every other type 99.
        /// </summary>
        private int GetRogueNum(RogueType type)
        {
            switch (type)
            {
                case RogueType.Hand:
                {
                    return 4;
                }
                default:
                {
                    return 99;
                }
            }
        }
        
        private void AddFirstRogue()
        {
            // A weapon skill ID wins; 0 means none, so the hero's own skill is used instead.
            _heroSkillId = WeaponsModel.GetWeaponSkillID();
            if (_heroSkillId == 0)
            {
                _heroSkillId = HeroModel.Instance.GetSkillID();
            }

            // Seeding goes through AddRouge, so a level-0 entry is raised and cast there, while
            // the main skill starts at level 1 and skips that step.
            AddRouge(new Rogue(_heroSkillId, 1));

            var equipSkillIDs = WeaponsModel.GetEquipSkillIDs();
            foreach (var kp in equipSkillIDs)
            {
                AddRouge(new Rogue(kp.Key, kp.Value));
            }
            
            ActiveSkillUnit[] skills = ActiveSkillModel.Instance.GetCurActiveSkill();
            foreach (ActiveSkillUnit skill in skills)
            {
                // Empty active skill slots are skipped.
                if (skill != null)
                {
                    AddRouge(new Rogue(skill.ID, skill.Level));
                }
            }
        }

        public void Init()
        {
            // Clearing first means a second Init drops the previous run's picks before the lists
            // are recreated and seeded.
            _roguesDict.Clear();

            _roguesDict.Add(RogueType.Active, new List<Rogue>());
            _roguesDict.Add(RogueType.Hand, new List<Rogue>());
            _roguesDict.Add(RogueType.Weapon, new List<Rogue>());

            AddFirstRogue();
        }

        public void TriggerEquipSkill()
        {
            foreach (var kp in _roguesDict)
            {
                foreach (var rogue in kp.Value)
                {
                    // Recasts every held skill except the main skill and hand skills, each at its
                    // stored level.
                    if (rogue.ID != _heroSkillId && !rogue.IsHandSkill())
                    {
                        SkillActionMgr.Instance.CastSkill(rogue.ID, default, null, rogue.Level);
                    }
                }
            }
        }

        // 获取主动技能id
        public int GetHeroSkillID()
        {
            return _heroSkillId;
        }

        public void AddRouge(Rogue rogue)
        {
            // A level-0 rogue is a fresh pick: it is raised to level 1 and put into effect right
            // away. Hand skills only get skill data at level 1; ultimates either swap the hero's
            // skill or replace their base skill's action; other skills are cast.
            if (rogue.Level == 0 && rogue.ID != HP_SKILL_ID)
            {
                rogue.LevelUp();
                if (!rogue.IsHandSkill())
                {
                    if (rogue.IsUltimateSkill())
                    {
                        // When this ultimate is the hero's own ultimate, the hero's skill is
                        // switched instead of cast; the rogue is still stored below.
                        if (BattleManager.Instance.Hero?.FighterData?.UltimateSkillID == rogue.ID)
                        {
                            BattleManager.Instance.Hero.FighterData.ChangeSkill(rogue.ID, rogue.Level);
                            _heroSkillId = rogue.ID;
                        }
                        else
                        {
                            SkillActionMgr.Instance.RemoveSkillAction(rogue.GetConfig().BaseSkillID);
                            SkillActionMgr.Instance.CastSkill(rogue.ID, default, null, rogue.Level);
                        }
                    }
                    else
                        SkillActionMgr.Instance.CastSkill(rogue.ID, default, null, rogue.Level);
                }
                else
                {
                    SkillDataModel.Instance.CreateSkillData(rogue.ID, 1);
                }
            }

            // The HP skill is cast with default arguments and announced, but returns before
            // storage, so it never enters the lists.
            if (rogue.ID == HP_SKILL_ID)
            {
                SkillActionMgr.Instance.CastSkill(rogue.ID);
                DispatchEvent("RogueSelect", rogue);
                return;
            }
            
            var type = rogue.GetRogueType();
            // When an entry with the same ID exists, that stored entry gains a level and its skill
            // data levels too, and buff skills are cast again. The new object is not stored,
            // though the event still carries it.
            if (_roguesDict.TryGetValue(type, out var rogues))
            {
                var isContain = false;
                for (int i = 0; i < rogues.Count; i++)
                {
                    var tempRogue = rogues[i];
                    if (tempRogue.ID == rogue.ID)
                    {
                        if (rogue.ID != HP_SKILL_ID)
                        {
                            tempRogue.LevelUp();
                            SkillDataModel.Instance.LevelUpSkill(tempRogue.ID);
                            if (tempRogue.IsBuffSkill())
                                SkillActionMgr.Instance.CastSkill(rogue.ID, default, null, rogue.Level);
                        }

                        isContain = true;
                        break;
                    }
                }

                if (!isContain)
                {
                    rogues.Add(rogue);
                }
            }
            else
            {
                _roguesDict.Add(type, new List<Rogue> { rogue });
            }

            DispatchEvent("RogueSelect", rogue);
        }
        
        /// <summary>
        /// True only when every type is full and every held non-HP rogue is at max level with no
        /// ultimate left to unlock.
        /// </summary>
        private bool IsMaxLevel()
        {
            foreach (var kp in _roguesDict)
            {
                if (!IsFullRogues(kp.Key))
                {
                    return false;
                }
                
                foreach (var rogue in kp.Value)
                {
                    if (rogue.ID == HP_SKILL_ID)
                    {
                        continue;
                    }
                    
                    if (!rogue.IsMaxLevel())
                    {
                        return false;
                    }

                    if (CanToUltimateSkill(rogue))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Finds the held rogue with this ID and checks it; an ID that is not held yields false.
        /// </summary>
        private bool CanToUltimateSkill(int id)
        {
            foreach (var kp in _roguesDict)
            {
                foreach (var rogue in kp.Value)
                {
                    if (rogue.ID == id)
                    {
                        return CanToUltimateSkill(rogue);
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// An ultimate can be unlocked from a rogue only when it is a Weapon-type skill at max
        /// level, names an ultimate that is not yet held, and its related skill is held. A
        /// max-level weapon skill whose UltimateSkillID is 0 never qualifies.
        /// </summary>
        private bool CanToUltimateSkill(Rogue rogue)
        {
            var skillDef = rogue.GetConfig();
            if (skillDef.Type != (int)RogueType.Weapon)
            {
                return false;
            }

            if (!rogue.IsMaxLevel())
            {
                return false;
            }
            
            if (skillDef.UltimateSkillID == 0 || GetRogue(skillDef.UltimateSkillID) != null)
            {
                return false;
            }

            if (GetRogue(skillDef.RelationSkillID) == null)
            {
                return false;
            }

            return true;
        }

        public List<Rogue> GetSelectRogues()
        {
            // With nothing left to grow, the only offer is a level-0 HP skill, which AddRouge
            // casts without storing.
            if (IsMaxLevel())
            {
                var rogues = new List<Rogue>();
                rogues.Add(new Rogue(HP_SKILL_ID, 0));
                return rogues;
            }

            // Groups every hero skill in the config by type, leaving out the HP skill.
            var poolDic = new Dictionary<RogueType, List<int>>();
            foreach (var kp in SkillConfig.GetDefDic())
            {
                var def = kp.Value;
                if (def.IsHeroSkill && kp.Key != HP_SKILL_ID)
                {
                    var roguetype = (RogueType)def.Type;
                    if (poolDic.ContainsKey(roguetype))
                    {
                        poolDic[roguetype].Add(kp.Key);
                    }
                    else
                    {
                        poolDic.Add(roguetype, new List<int>() { kp.Key });
                    }
                }
            }

            var selectRogueMap = new Dictionary<int, Rogue>();
            var tempRogues = new List<Rogue>();

            // Weapon candidates always enter; active ones only when the battle level is at least 0
            // and their base weight is positive.
            var weaponRogues = GetRoguesPool(RogueType.Weapon, poolDic);
            foreach (var rogue in weaponRogues)
            {
                tempRogues.Add(rogue);
            }
            
            if (BattleModel.Instance.GetBattleLevel() >= 0)
            {
                var activeRogues = GetRoguesPool(RogueType.Active, poolDic);
                foreach (var rogue in activeRogues)
                {
                    if (rogue.GetConfig().Weight <= 0)
                        continue;
                    
                    tempRogues.Add(rogue);
                }
            }

            // selectRogueMap is still empty here, so this is the smaller of 3 and the candidate
            // count. Example: 5 candidates give 3 draws; 2 candidates give 2, which fails the test
            // below and takes both.
            var selectCount = Mathf.Min(3, tempRogues.Count) - selectRogueMap.Count;
            // The draw loop only runs when there are more candidates than picks. Drawn entries
            // are removed, and the loop stops early once no entry with weight is left.
            if (tempRogues.Count() > selectCount)
            {
                while (selectCount > 0)
                {
                    var rogue = RandomRogue(tempRogues);
                    if (rogue == null)
                    {
                        break;
                    }
                    tempRogues.Remove(rogue);
                    // Keying by ID keeps a repeated ID from taking a second slot.
                    if (!selectRogueMap.ContainsKey(rogue.ID))
                    {
                        selectCount--;
                        selectRogueMap.Add(rogue.ID, rogue);
                    }
                }
            }
            else
            {
                foreach (var rogue in tempRogues)
                {
                    selectRogueMap.Add(rogue.ID, rogue);
                }
            }

            var selectRogues = new List<Rogue>();
            foreach (var kp in selectRogueMap)
            {
                selectRogues.Add(kp.Value);
            } 

            // The picks are shuffled so their order does not follow the draw order.
            Utils.Shuffle(selectRogues);
            return selectRogues;
        }

        /// <summary>
        /// Weighted draw: each rogue's weight is its configured Weight, plus UpgradeWeight when it
        /// is already held with a level, or else plus RelationWeight when its related skill is
        /// held. The running value returned by Fill is the upper bound for Random.Range, and the
        /// entry whose Select accepts the drawn value wins.
        /// </summary>
        private Rogue RandomRogue(List<Rogue> rogues)
        {
            if (rogues == null || rogues.Count == 0)
            {
                // An empty or null list yields null, which stops the draw loop in GetSelectRogues.
                return null;
            }

            var datas = new List<RaffleData>();
            var max = 0;
            foreach (var rogue in rogues)
            {
                var skillDef = rogue.GetConfig();
                var data = new RaffleData(skillDef.ID);
                data.Data = rogue;
                var weight = skillDef.Weight;
                if (rogue.Level > 0)
                {
                    weight += skillDef.UpgradeWeight;
                }
                else if (GetRogue(skillDef.RelationSkillID) != null)
                {
                    weight += skillDef.RelationWeight;
                }

                max = data.Fill(max, weight);
                datas.Add(data);
            }

            var rDec = UnityEngine.Random.Range(0, max);
            foreach (var data in datas)
            {
                if (data.Select(rDec))
                {
                    return (Rogue)data.Data;
                }
            }

            // Also null when no entry's Select accepts the drawn value.
            return null;
        }

        private List<Rogue> GetRoguesPool(RogueType type, Dictionary<RogueType, List<int>> dict)
        {
            // A type with no held list is treated as holding nothing.
            var rogues = new List<Rogue>();
            if (_roguesDict.ContainsKey(type))
            {
                rogues = _roguesDict[type];
            }

            var tempRogues = new List<Rogue>();

            // When the type is not full, held rogues below max level are offered together with
            // allowed new level-0 ones; when it is full, only held rogues below max level are
            // offered.
            if (!IsFullRogues(type))
            {
                // The config must hold at least one hero skill of this type, or this lookup
                // throws.
                foreach (var id in dict[type])
                {
                    var isContain = false;
                    foreach (var rogue in rogues)
                    {
                        if (rogue.ID == id)
                        {
                            if (!rogue.IsMaxLevel())
                            {
                                tempRogues.Add(rogue);
                            }

                            isContain = true;
                            break;
                        }
                    }

                    if (isContain)
                    {
                        continue;
                    }


                    var tempRogue = new Rogue(id, 0);

                    // A new ultimate is offered only when CanToUltimateSkill accepts its held base
                    // skill, and it never counts toward the base cap.
                    if (tempRogue.IsUltimateSkill())
                    {
                        var skillDef = tempRogue.GetConfig();
                        if (CanToUltimateSkill(skillDef.BaseSkillID))
                        {
                            tempRogues.Add(tempRogue);
                        }
                        continue;
                    }

                    // Equip skills are never offered as new level-0 picks.
                    if (tempRogue.IsEquipSkill())
                    {
                        continue;
                    }

                    // New base skills are offered only while the held non-ultimate count is under
                    // the type's cap.
                    var baseSkillCount = GetBaseRogueCount(rogues);
                    if (baseSkillCount < GetRogueNum(type))
                    {
                        tempRogues.Add(tempRogue);
                    }
                }
            }
            else
            {
                foreach (var rogue in rogues)
                {
                    if (!rogue.IsMaxLevel())
                    {
                        tempRogues.Add(rogue);
                    }
                }
            }

            return tempRogues;
        }
        
        /// <summary>
        /// Counts held rogues that are not ultimates, so unlocked ultimates do not use up the
        /// per-type cap.
        /// </summary>
        private int GetBaseRogueCount(List<Rogue> rogues)
        {
            var count = 0;
            foreach (var rogue in rogues)
            {
                if (!rogue.IsUltimateSkill())
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Weapon is full only when the base cap is met and no held weapon can unlock an ultimate;
        /// Active and Hand compare the plain count with the cap; any other type counts as full.
        /// </summary>
        private bool IsFullRogues(RogueType type)
        {
            var rogues = new List<Rogue>();
            if (_roguesDict.ContainsKey(type))
            {
                rogues = _roguesDict[type];
            }

            switch (type)
            {
                case RogueType.Weapon:
                {
                    var baseSkillCount = GetBaseRogueCount(rogues);
                    if (baseSkillCount < GetRogueNum(type))
                    {
                        return false;
                    }

                    foreach (var rogue in rogues)
                    {
                        if (CanToUltimateSkill(rogue))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                case RogueType.Active:
                case RogueType.Hand:
                {
                    return rogues.Count >= GetRogueNum(type);
                }
            }

            return true;
        }

        public SkillLevelDef GetSkillLevelConfig(int id)
        {
            // GetRogue returns null for an ID that is not held, so this call expects a held ID.
            var rogue = GetRogue(id);
            return rogue.GetLevelConfig();
        }

        public Rogue GetRogue(int id)
        {
            // ID 0 is how configs mark no skill, so it returns null without reading config.
            if (id == 0)
            {
                return null;
            }
            
            // The type comes from the skill config of a temporary level-0 rogue, so only the one
            // matching list is searched.
            var rogue = new Rogue(id, 0);
            var skillDef = rogue.GetConfig();
            if (_roguesDict.TryGetValue((RogueType)skillDef.Type, out var rogues))
            {
                foreach (var tempRogue in rogues)
                {
                    if (tempRogue.ID == id)
                    {
                        return tempRogue;
                    }
                }
            }

            return null;
        }

        public Dictionary<RogueType, List<Rogue>> GetRogues()
        {
            // Builds new lists for display: hidden skills are dropped, and under Weapon a base
            // skill is also dropped once its ultimate is held, so only the ultimate shows.
            var result = new Dictionary<RogueType, List<Rogue>>();
            foreach (var kp in _roguesDict)
            {
                switch (kp.Key)
                {
                    case RogueType.Weapon:
                    {
                        var ultimateSkills = new Dictionary<int, bool>();
                        foreach (var rogue in kp.Value)
                        {
                            if (rogue.IsUltimateSkill())
                            {
                                ultimateSkills.Add(rogue.GetConfig().BaseSkillID, true);
                            }
                        }

                        var weapons = new List<Rogue>();
                        foreach (var rogue in kp.Value)
                        {
                            if (ultimateSkills.ContainsKey(rogue.ID))
                                continue;

                            if (rogue.GetConfig().Hide)
                                continue;
                            
                            weapons.Add(rogue);
                        }
                        result.Add(kp.Key, weapons);
                    }
                        break;
                    default:
                    {
                        var rogues = new List<Rogue>();
                        foreach (var rogue in kp.Value)
                        {
                            if (rogue.GetConfig().Hide)
                                continue;
                            
                            rogues.Add(rogue);
                        }
                        result.Add(kp.Key, rogues);
                    }
                        break;
                }
            }

            return result;
        }

        public int GetCurrRoguesCount()
        {
            var count = 0;
            // Counts what GetRogues returns, so hidden skills and replaced base weapons are left
            // out of the total.
            var rogues = GetRogues();
            // The count relies on Weapon..Active being a contiguous range of enum values.
            for (var i = RogueType.Weapon; i <= RogueType.Active; i++)
            {
                count += rogues.ContainsKey(i) ? rogues[i].Count : 0;
            }

            return count;
        }
        
        public override void Dispose()
        {
            // Clears picks and the main skill; Init must run again before the next run.
            _roguesDict.Clear();
            _heroSkillId = 0;
        }
    }
}
