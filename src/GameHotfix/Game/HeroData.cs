/*
 * Player hero data, built from AttributeModel values and the hero skill chosen by RogueModel. It
 * layers per-hero additions and BattleModel's battle-wide bonuses on top of the base attributes.
 * OnAttributeChange rescales max hp from the additions, and healing raises a heroBattleDamage
 * event. CalcAttackDamage combines attack, crit, hp-based bonuses, target defense and damage
 * modifiers into one report.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 英雄数据数据
    /// </summary>
    public class HeroData : FighterDataBase
    {
        /// <summary>
        /// Max hp before additions. OnAttributeChange and AddCurrentHpByRate both scale from this
        /// value, not from HpMax.
        /// </summary>
        private int _baseHpMax; //基础血量

        public HeroData(long uid)
        {
            UnitType = UnitType.Hero;
            UnitUid = uid;
            FighterDataType = 0;
            Pos = new Vector3(0, -6.8f, 0);
            ModelRes = "Ninja";
            _attackRange = AttributeModel.GetAttribute(AttributeConst.AttackRange, false);
            // The hero starts at full hp, which matters because GetAttack and CalcAttackDamage add
            // bonuses when hp is full.
            _baseHpMax = HpMax = (int) AttributeModel.GetAttribute(AttributeConst.MaxHp, false);
            CurHp = HpMax;
            var skillId = RogueModel.Instance.GetHeroSkillID();
            SkillData = SkillDataModel.Instance.GetSkillData(skillId);
            UltimateSkillID = SkillData.UltimateSkillID;
        }

        public override float GetBaseAttribute(int attributeKey)
        {
            return AttributeModel.GetAttribute(attributeKey, true);
        }

        public override float GetReduceDmg()
        {
            //读取技能给的属性
            return GetBaseAttribute(AttributeConst.ReduceDmg) + GetAttributeAddition(AttributeConst.ReduceDmg);
        }

        protected override float GetIncreaseDmg()
        {
            //读取技能给的属性
            return GetBaseAttribute(AttributeConst.IncreaseDmg) + GetAttributeAddition(AttributeConst.IncreaseDmg);
        }

        protected override float GetCriticalRate()
        {
            //读取技能给的属性
            return GetBaseAttribute(AttributeConst.CriticalRate) + GetAttributeAddition(AttributeConst.CriticalRate);
        }

        protected override float GetCriticalDamage()
        {
            //读取技能给的属性
            return GetBaseAttribute(AttributeConst.CriticalDamage) + GetAttributeAddition(AttributeConst.CriticalDamage);
        }

        /// <summary>
        /// The addition is a percent on top of the base range: range 10 with an addition of 20
        /// gives 12.
        /// </summary>
        public override float GetAttackRange()
        {
            //读取技能给的属性
            return _attackRange * (1 + GetAttributeAddition(AttributeConst.AttackRange) * 0.01f);
        }

        private float GetAttackPer() //获取攻击当前血量的伤害加成，血量高造成额外伤害
        {
            return GetBaseAttribute(AttributeConst.AttackPer) + GetAttributeAddition(AttributeConst.AttackPer);
        }

        public override void OnAttributeChange()
        {
            //血量主键上限
            var maxHpAdd = GetAttributeAddition(15) / 100.0f * _baseHpMax;
            // Current hp moves by the same amount as the cap. With base 1000 and an addition of 20
            // under key 15, HpMax becomes 1200 and CurHp rises by 200 from an old cap of 1000.
            // Lowering the addition lowers both.
            var oldHpMax = HpMax;
            HpMax = _baseHpMax + (int) maxHpAdd;
            CurHp += HpMax - oldHpMax;
        }

        public override void AddCurrentHpByRate(float rate)
        {
            //当前 + 百分比
            var value = (int)(_baseHpMax * (rate / 100.0f)); 
            // rate is a percent of base max hp and is truncated: base 1000 with rate 15 heals 150.
            AddCurrentHp(value);
        }

        public override void AddCurrentHp(int value)
        {
            base.AddCurrentHp(value);
            var report = new DamageReport();
            // The report carries the requested amount negated, not the amount actually gained
            // after clamping.
            report.SetData(-value, false);
            BattleModel.Instance.DispatchEvent(new DamageEvent("heroBattleDamage", 
                report, BattleManager.Instance.Hero.Pos + Vector3.up));
        }

        public override void ChangeSkill(int skillId, int level)
        {
            // Keeps the current skill when the id matches. Otherwise the old SkillData is removed
            // from SkillDataModel before the new one is created at the given level.
            if (SkillData != null && SkillData.ID == skillId) return;
            SkillDataModel.Instance.RemoveSkillData(SkillData.ID);
            SkillData = SkillDataModel.Instance.CreateSkillData(skillId, level);
        }

        public override void Relive(float recoverHpPer)
        {
            // recoverHpPer is a fraction of HpMax here, unlike the percent that AddCurrentHpByRate
            // uses: 0.5 with HpMax 1200 gives 600.
            CurHp = (int) (HpMax * recoverHpPer);
            BattleModel.Instance.DispatchEvent(new BattleEvent("heroReliveSuccess"));
        }

        public override float GetAttack()
        {
            float attack =  GetBaseAttribute(AttributeConst.Attack);//获取英雄的基础攻击模型
            float attackPer = GetAttackPer(); //获取英雄的属性加成加上buff的加成
            float multiply = 100; //倍率
            float hpPer = CurHp * 1f / HpMax * 100;
            // Full hp also passes the above-80% test below, so both sets of bonuses apply at full
            // hp.
            if (Mathf.Abs(hpPer - 100f) < 0.001)
            {
                attackPer += GetAttributeAddition(AttributeConst.FullHpAddPer);
                multiply += GetAttributeAddition(AttributeConst.FullHpAddMultiply);
            }

            if (hpPer > 80f)
            {
                attackPer += GetAttributeAddition(AttributeConst.HighHpAddPer);
                multiply += GetAttributeAddition(AttributeConst.HighHpAddMultiply);
            }

            multiply /= 100;
            // Unlike CalcAttackDamage, this reads the battle-wide AttackPer bonus without clearing
            // it. For example, attack 100 with attackPer 20 totals 120.
            attackPer += BattleModel.Instance.GetHeroAttribute(AttributeConst.AttackPer);
            attack *= 1 + attackPer / 100.0f;
            return attack;
        }

        public override DamageReport CalcAttackDamage(FighterDataBase target, SkillData skillData)
        {
            // A null skill deals a flat 1. The max-hp branch below returns before the crit roll
            // and before the battle-wide bonus is cleared.
            if (skillData == null) return DamageReport.GetDamageReport(1, false);
            //判断是否百分比伤害
            if (skillData.GetMaxHpDamage(target.FighterDataType, out var maxHpPer))
            {
                //百分比伤害无视防御
                return DamageReport.GetDamageReport((int)(target.HpMax * maxHpPer / 100.0f), false);
            }
            // With int arguments, Random.Range returns 1 to 99, and a crit happens when the roll
            // is at most the crit rate, so a rate of 99 or more always crits.
            var p = Random.Range(1, 100);
            var criticalRate = GetCriticalRate(); //技能暴击概率
            var rate = 1.0f; //暴击伤害倍率
            var isCritical = false;
            if (p <= criticalRate)
            {
                rate = GetCriticalDamage() / 100.0f; //暴击伤害倍率
                isCritical = true;
            }
            var attack = GetBaseAttribute(AttributeConst.Attack);
            var attackPer = GetAttackPer();
            float multiply = 100; //倍率
            float hpPer = CurHp * 1f / HpMax * 100;
            if (Mathf.Abs(hpPer - 100f) < 0.001)
            {
                attackPer += GetAttributeAddition(AttributeConst.FullHpAddPer);
                multiply += GetAttributeAddition(AttributeConst.FullHpAddMultiply);
            }

            if (hpPer > 80f)
            {
                attackPer += GetAttributeAddition(AttributeConst.HighHpAddPer);
                multiply += GetAttributeAddition(AttributeConst.HighHpAddMultiply);
            }

            multiply /= 100;
            attackPer += BattleModel.Instance.GetHeroAttribute(AttributeConst.AttackPer);
            // Clearing the bonus right after reading it makes the battle-wide AttackPer bonus
            // apply to this one hit only.
            BattleModel.Instance.ClearHeroAttribute(AttributeConst.AttackPer);
            attack *= 1 + attackPer / 100.0f;
            float buffAdd = 0;
            var def = target.GetBaseAttribute(AttributeConst.Def); //基础防御
            if (skillData.FetchBuffs != null && target.CheckHasFetchBuffs(skillData.FetchBuffs))
            {
                buffAdd = skillData.FetchBuffAddDamage;
            }
            // Damage modifiers are percents around 100. Attack 120, SkillDamageAddRate 1.5,
            // defense 30, increase 10, reduce 0 and no crit give (180 - 30) * 1.1 = 165. A crit
            // multiplier of 1.5 makes 247.5, which is truncated to 247.
            var damageAdd = (100 + GetIncreaseDmg() + buffAdd - target.GetReduceDmg()) / 100f; //最终伤害增减
            var damage =
                (attack * skillData.SkillDamageAddRate - def) *
                damageAdd * rate * multiply;
            // Defense can push the result below 1 or negative, so every hit that reaches this line
            // deals at least 1.
            damage = Mathf.Max(damage, 1);
            return DamageReport.GetDamageReport((int)damage, isCritical);

        }
    }
}
