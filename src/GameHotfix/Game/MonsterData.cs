/*
 * Holds a monster's battle data built from its MonsterConfig row: base attributes, round-scaled hp
 * and attack, drop rolls, buffs and its skill. Instances are recycled through a static queue:
 * GetMonsterData reuses or creates one and runs InitConfig, and Collect resets it for reuse.
 * CloneMonsterData builds a new, unpooled copy with half health and no drops. Healing or hp
 * changes it receives are reported for display through DamageEvent.
 */
using System.Collections.Generic;
using GameInit.Framework;
using UnityEngine;
using Logger = GameInit.Framework.Logger;
using Random = UnityEngine.Random;

namespace GameHotfix.Game
{
    public  class MonsterData : FighterDataBase
    {
        /// <summary>
        /// 掉落经验
        /// </summary>
        public int DropExp;

        /// <summary>
        /// 掉落金币
        /// </summary>
        public int DropGold;

        /// <summary>
        /// 掉落道具
        /// </summary>
        public List<int> DropItems;

        /// <summary>
        /// 掉落技能
        /// </summary>
        public List<int> DropSkills;

        /// <summary>
        /// 怪物属性
        /// </summary>
        private Dictionary<int, float> _attribute;
        
        //怪物的伤害类型
        private int _damageType;

        private int _roundIndex;

        /// <summary>
        /// Shared by every battle, and ReleasePool drops all pooled instances. An instance must not
        /// be used after Collect, since it may be handed out again.
        /// </summary>
        private static readonly Queue<MonsterData> _monsterDataPool = new Queue<MonsterData>();

        public static MonsterData GetMonsterData(long uid, int configId, Vector3 pos, int roundIndex)
        {
            var data = _monsterDataPool.Count > 0 ? _monsterDataPool.Dequeue() : new MonsterData();
            return data.InitData(uid, configId, pos,roundIndex);
        }

        public static void Collect(MonsterData data)
        {
            if (data == null) return;
            data.ResetData();
            _monsterDataPool.Enqueue(data);
        }

        public static void ReleasePool()
        {
            _monsterDataPool.Clear();
        }

        /// <summary>
        /// 是否是Boss类型
        /// </summary>
        public bool IsBoss { get; private set; }

        /// <summary>
        /// buff
        /// </summary>
        public string Buffs { get; private set; }

        /// <summary>
        /// 复制召唤出来的怪物
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public MonsterData CloneMonsterData(long uid,Vector3 pos)
        {
            // Clones are built directly rather than taken from the pool and run the full config
            // setup, including drop rolls, which are cleared below.
            MonsterData data = new MonsterData
            {
                IsClone = true,
                Pos = pos,
                UnitUid = uid
            };
            data.InitConfig(ConfigId,_roundIndex);

            // Half of this monster's HpMax, which already includes round scaling: HpMax 301 gives
            // (int)150.5 = 150 for both CurHp and HpMax.
            data.CurHp = (int)(HpMax / 2f);
            data.HpMax = data.CurHp;

            data.Buffs = null;
            data.DropSkills?.Clear();
            data.DropItems?.Clear();
            data.DropExp = 0;
            data.DropGold = 0;
            
            return data;
        }

        private MonsterData()
        {
            UnitType = UnitType.Monster;
        }
        
        private MonsterData InitData(long uid, int configId, Vector3 pos,int roundIndex)
        {
            UnitUid = uid;
            Pos = pos;

            InitConfig(configId,roundIndex);
            
            return this;
        }

        private void InitConfig(int configId,int roundIndex)
        {
            ConfigId = configId;
            
             MonsterDef def = MonsterConfig.Get(configId);
            if (def == null)
            {
                Logger.LogError("MonsterData.InitConfig() => 找不到怪物配置数据, config id:" + configId);
                // On a missing config the method returns before attributes, hp and skill are set.
                return;
            }

            _attribute = AttributeModel.ParseAttrStr(def.AttrKey,def.AttrValue);
            ModelRes = def.Model;
            FighterDataType = def.Type;
            IsBoss = def.Type == 2;
            DefaultScale = def.ModelScale;
            _damageType = def.DamageType;
            Buffs = def.Buffs;
            
            InitDrop(def);

            // Needs _attribute from the line above, since the MoveSpeed it computes reads base
            // attribute 22.
            OnAttributeChange();
            
            _roundIndex = roundIndex;
            _attackRange = GetBaseAttribute(101);
            float hp= GetBaseAttribute(12);
            float attack = GetBaseAttribute(13);



            // Only config Type 0 is scaled by round; Type 2 (IsBoss) and other types keep their
            // base values. Rates are percentages: hp 1000 with rate 25 gives FloorToInt(1000 *
            // 1.25) = 1250, and attack 80 with rate 10 gives 88.
            if (def.Type == 0)
            {
                //小怪可受关卡影响
               int hpaddrate= BattleModel.Instance.GetHpMaxAddRate(roundIndex);
                hp = Mathf.FloorToInt(hp * (1+(hpaddrate * 0.01f)));

                int attackaddrate = BattleModel.Instance.GetAttackAddRate(roundIndex);
                attack = Mathf.FloorToInt(attack * (1+(attackaddrate * 0.01f)));
            }
            _attack = (int)attack;
            CurHp =  HpMax = (int) hp;
            
            // Taken from the shared SkillDataModel cache, so all monsters with the same SkillID
            // hold one SkillData instance.
            SkillData = SkillDataModel.Instance.GetSkillData(def.SkillID);
        }

        public override void AddCurrentHp(int value)
        {
            base.AddCurrentHp(value);
            // The report is sent only while the monster unit is found and alive, so hp changes
            // after death show nothing; value 50 produces a report of -50.
            var monster = BattleManager.Instance.GetMonsterByUID(UnitUid);
            if (monster != null && !monster.IsDeath)
            {
                DamageReport report = new DamageReport();
                report.SetData(-value, false);    // 治疗也算作负伤害，用于展示
                BattleModel.Instance.DispatchEvent(new DamageEvent(DamageEvent.MONSTER_BATTLE_DAMAGE, report, monster.Pos));
            }
        }

        private void InitDrop(MonsterDef def)
        {
            // Random.Range with ints excludes the upper bound. Exp is a 0 to 99 roll against a
            // percent rate, so BattleExpRate 30 gives a 30% chance. Gold is a 0 to 9999 roll
            // against a rate out of 10000.
            DropExp = Random.Range(0, 100) < def.BattleExpRate ? def.BattleExp : 0;
            DropGold = Random.Range(0, 10000) < def.BattleGoldRate ? def.DropGoldCount : 0;

            var dropItems = def.DropItems.ToListInt('|');
            var dropItemsRate = def.DropItemsRate.ToListInt('|');

            DropItems = new List<int>();
            var heroData = BattleModel.Instance.GetHeroData();
            // Hero additions are percents turned into multipliers. Every item rate is scaled by (1
            // + goldAddRate), and item 60080 also adds itemAddRate.
            float goldAddRate = heroData.GetAttributeAddition(104) / 100f;
            float itemAddRate = heroData.GetAttributeAddition(205) / 100f;
            if (dropItems != null && dropItemsRate != null)
            {
                // Iterates over rates, not items, so a rate with no matching item index is rolled
                // but adds nothing. Rate 500 with addition 104 at 20 gives 500 * 1.2 = 600, a 6%
                // chance.
                for (int i = 0; i < dropItemsRate.Count; i++)
                {
                    var curItemRate = dropItemsRate[i] * (1 + goldAddRate);
                    if (dropItems.Count > i && dropItems[i] == 60080)
                        curItemRate = dropItemsRate[i] * (1 + goldAddRate + itemAddRate);
                    if (Random.Range(0, 10000) < curItemRate)
                    {
                        if(dropItems.Count > i)
                            DropItems.Add(dropItems[i]);
                    }
                }
            }
            
            var dropSkills = def.DropSkills.ToListInt('|');
            var dropSkillsRate = def.DropSkillsRate.ToListInt('|');
            DropSkills = new List<int>();
            if (dropSkills != null && dropSkillsRate != null)
            {
                for (int i = 0; i < dropSkillsRate.Count; i++)
                {
                    if (Random.Range(0, 10000) < dropSkillsRate[i])
                    {
                        if(dropSkills.Count > i)
                            DropSkills.Add(dropSkills[i]);
                    }
                }
            }
        }

        public override float GetBaseAttribute(int attributeKey)
        {
            return _attribute.ContainsKey(attributeKey) ? _attribute[attributeKey] : 0f;
        }
        
        private void ResetData()
        {
            UnitUid = 0;
            Buffs = null;
            // 特殊属性
            IsClone = false;
            IsMuteAudio = false;
            IsInvincible = false;
            IsImmunityDeBuff = false;
            UltimateSkillID = 0;
            
            // Clears per-instance state so a reused object carries nothing over. DropItems and
            // DropSkills are replaced by InitDrop on the next InitConfig, and _attribute is
            // reassigned there.
            _additionAttribute.Clear();
            _buffData.Clear();
            _attribute.Clear();
        }

        public override void OnAttributeChange()
        {
            float speed = GetBaseAttribute(22);
            // Base speed is scaled by a percent addition: base 2 with addition 50 gives 2 * 150 /
            // 100 = 3.
            MoveSpeed = speed * ((100 + GetAttributeAddition(22)) / 100f);
        }

        public override DamageReport CalcAttackDamage(FighterDataBase target, SkillData skillData)
        {
            if (skillData == null) return DamageReport.GetDamageReport(1, false);
            
            //计算怪物的攻击力 伤害增加。。。
            float attack = GetAttack();

            //计算怪物对于target造成的输出
            float townerDef = target.GetBaseAttribute(14);
            // addRate starts as a percent: 100 minus the target's reduction, minus a resistance
            // chosen by _damageType. Types other than 1 to 3 subtract nothing here.
            float addRate = 100f - target.GetReduceDmg();
            switch (_damageType)
            {
                case 1: 
                    addRate -= target.GetAttributeAddition(201);
                    break;
                case 2:
                    addRate -= target.GetAttributeAddition(202);
                    break;
                case 3: 
                    addRate -= target.GetAttributeAddition(203);
                    break;
            }
            float curHpRate = (target.CurHp * 1f) / target.HpMax * 100f;

            // Below 50% hp, addition 213 is subtracted; below 20%, addition 212 is subtracted as
            // well.
            if (curHpRate < 50 && curHpRate >= 20)
            {
               addRate-= target.GetAttributeAddition(213);
            }else if (curHpRate < 20)
            {
                addRate -= target.GetAttributeAddition(212);
                addRate -= target.GetAttributeAddition(213);
            }
            
            addRate /= 100f;
            // Example: attack 100, SkillDamageAddRate 1.5, townerDef 30, reduction 10, type
            // resistance 5, target at 40% hp with 213 at 5. addRate 80 becomes 0.8, so damage is
            // (150 - 30) * 0.8 = 96.
            float damage = (attack * skillData.SkillDamageAddRate - townerDef) * addRate;

            // Any result below 1, including negative ones from a high townerDef or addRate,
            // becomes 1; the cast then truncates the fraction.
            damage = Mathf.Max(damage, 1);
            
            return DamageReport.GetDamageReport((int) damage, false);
        }
    }
}
