/*
 * Base data for fighters: position, hp, speed, skill, flags, the active buffs keyed by buff id,
 * and per-fighter attribute additions. Most stat getters are virtual and here return 0 or the
 * stored field, so damage and attribute math give real values only in subclasses such as HeroData.
 * The default damage report is 1 and not critical.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 战士的数据
    /// </summary>
    public class FighterDataBase : UnitDataBase
    {
        public float DefaultScale { get; protected set; } = 1;

        public Vector3 Pos { get; protected set; } //玩家的位置

        public int HpMax { get; protected set; } //血量的最大值

        public int CurHp { get; protected set; } //当前的血量值

        public float MoveSpeed { get; protected set; } //移动的速度

        public SkillData SkillData { get; protected set; } //英雄技能的类型 （英雄加载完毕了根据技能表来判断来读取）

        public bool IsInvincible { get; protected set; } //是否无敌

        public int FighterDataType { get; protected set; } //战士类型
        
        public int UltimateSkillID { get; protected set; } //大招的技能
        
        public bool IsMuteAudio { get; set; }

        public bool IsClone { get; protected set; }

        /// <summary>
        /// Holds one BuffData per buff config ID. AddBuff keeps the first instance for an id, and
        /// RemoveBuff drops the entry by id.
        /// </summary>
        protected readonly Dictionary<int, BuffData> _buffData = new Dictionary<int, BuffData>();

        protected int _attack; //攻击力

        protected float _attackRange; //攻击的距离
        
        /// <summary>
        /// A later AddAttributeAddition for the same key replaces the old value instead of adding
        /// to it.
        /// </summary>
        protected readonly Dictionary<int, float> _additionAttribute = new Dictionary<int, float>();

        public bool IsImmunityDeBuff { get; protected set; }

        public void SetImmunityDeBuff(bool value)
        {
            IsImmunityDeBuff = value;
        }

        public void SetInvincible(bool value) //设置无敌
        {
            IsInvincible = value; //用于技能, 掉落道具的效果

        }
        
        public virtual DamageReport CalcAttackDamage(FighterDataBase target, SkillData skillData)
        {
            return DamageReport.GetDamageReport(1, false);
        }

        /// <summary>
        /// There is no lower bound: 30 hp minus 50 leaves -20.
        /// </summary>
        public void DecCurHp(int decHp) //扣除当前的血量
        {
            CurHp -= decHp;
        }
        
        public bool CheckHasFetchBuffs(IList<int> fetchBuffs)
        {
            // Returns false for a null list or when no buffs are active. Otherwise it returns true
            // as soon as any listed id is held.
            if (fetchBuffs == null || _buffData.Count == 0) return false;
            for (var i = 0; i < fetchBuffs.Count; i++)
            {
                if (_buffData.ContainsKey(fetchBuffs[i])) return true;
            }

            return false;
        }

        public BuffData AddBuff(BuffDef cfg)
        {
            // A buff already present is returned as it is (no new instance); its action's Start
            // restarts its timing.
            if (_buffData.TryGetValue(cfg.ID, out var data)) return data;
            
            // New buffs come from the BuffData pool.
            data = BuffData.ConstructBuffData(cfg);
            _buffData.Add(cfg.ID, data);
            return data;
        }

        public void RemoveBuff(int buffId)
        {
            if (!_buffData.ContainsKey(buffId)) return;
            _buffData.Remove(buffId);
        }

        /// <summary>
        /// Defaults to 0, so the base GetReduceDmg, GetIncreaseDmg, GetCriticalRate and
        /// GetCriticalDamage all return 0 unless a subclass overrides this.
        /// </summary>
        public virtual float GetBaseAttribute(int attributeKey)
        {
            return 0;
        }

        public virtual float GetAttack()
        {
            return _attack;
        }

        public virtual float GetReduceDmg()
        {
            return GetBaseAttribute(AttributeConst.ReduceDmg);
        }

        protected virtual float GetIncreaseDmg()
        {
            return GetBaseAttribute(AttributeConst.IncreaseDmg);
        }
        
        protected virtual float GetCriticalRate()
        {
            return GetBaseAttribute(AttributeConst.CriticalRate);
        }

        protected virtual float GetCriticalDamage()
        {
            return GetBaseAttribute(AttributeConst.CriticalDamage);
        }

        
        public virtual float GetAttackRange() //获取攻击距离
        {
            return _attackRange;
        }

        public virtual void OnAttributeChange()
        {
        }

        public virtual void ChangeSkill(int skillId, int level)
        {

        }

        public virtual void Relive(float recoverHpPer){}

        /// <summary>
        /// 添加属性加成
        /// </summary>
        /// <param name="attributeKey"></param>
        /// <param name="value"></param>
        public void AddAttributeAddition(int attributeKey, float value)
        {
            _additionAttribute[attributeKey] = value;
        }

        public float GetAttributeAddition(int attributeKey)
        {
            return _additionAttribute.ContainsKey(attributeKey) ? _additionAttribute[attributeKey] : 0f;
        }

        public virtual void AddCurrentHp(int value)
        {
            // Healing is clamped to HpMax: 90 plus 30 with HpMax 100 gives 100. A negative value
            // lowers CurHp with no floor.
            CurHp += value;
            CurHp = Mathf.Min(CurHp, HpMax);
        }

        public virtual void AddCurrentHpByRate(float rate)
        {
            //实现类做实现。。。
        }
    }
}
