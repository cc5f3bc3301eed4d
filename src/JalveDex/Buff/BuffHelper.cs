/*
 * Maps each BuffType to a factory delegate that returns a new BuffInfo or subclass instance. A
 * caller gets the behavior object for a buff type by looking up the type in buffGenerator and
 * invoking the delegate. Every invocation constructs a fresh object. This matters because some
 * buffs, such as the launcher shoot-count buffs, keep per-instance fields recording what they
 * applied, and a shared instance would mix those records.
 */
using System;
using System.Collections.Generic;
using JalveDex.Buff;

/// <summary>
/// 战斗上下文，在该代码之内可以使用的内容有：
/// UnityEngine,System
/// </summary>
namespace JalveDex.Buff
{
    /// <summary>
    /// Holds only the static factory table; it has no instance state or methods.
    /// </summary>
    public class BuffHelper
    {
        /// <summary>
        /// The collection initializer calls Add for each entry, so a duplicated BuffType key would
        /// throw while the static field is initialized. A type missing from the map makes indexer
        /// lookup throw KeyNotFoundException, while TryGetValue returns false instead.
        /// BuffType.None and BuffType.ChangeWeaponBullet both create a plain BuffInfo rather than a
        /// subclass. Some entries pair a key with a differently named class, for example
        /// ChangeAttractionAreaAttrBuffType creates ChangeAttractionAreaAttrBuff, so search by key
        /// rather than by class name when adding or changing entries.
        /// </summary>
        public static Dictionary<BuffType, Func<BuffInfo>> buffGenerator = new()
        {
            { BuffType.None, () => new BuffInfo() },
            { BuffType.ChangeAttr, () => new ChangeAttrBuff() },
            { BuffType.ChangeTempAttr, () => new ChangeTempAttrBuff() },
            { BuffType.Damage, () => new DamageBuff() },
            { BuffType.ReplaceSkill, () => new ReplaceSkillBuff() },
            { BuffType.ReturnHp, () => new ReturnHpBuff() },
            { BuffType.ReturnArmor, () => new ReturnArmorBuff() },
            { BuffType.ReturnGrenadeNum, () => new ReturnGrenadeNumBuff() },
            { BuffType.IgnoreDamage, () => new IgnoreDamageBuff() },
            { BuffType.IgnoreDeath, () => new IgnoreDeathBuff() },
            { BuffType.ChangeSkillTime, () => new ChangeSkillTimeBuff() },
            { BuffType.ChangeSkillRange, () => new ChangeSkillRangeBuff() },
            { BuffType.IgnoreDamageNum, () => new IgnoreDamageNumBuff() },
            { BuffType.FightState, () => new FightStateBuff() },
            { BuffType.ChangeSkillWeaponAttr, () => new ChangeSkillWeaponAttrBuff() },
            { BuffType.NoAmmo, () => new NoAmmoBuff() },
            { BuffType.AttributeClampMax, () => new AttributeClampMaxBuff() },
            { BuffType.ImmuneAttr, () => new ImmuneAttrBuff() },
            { BuffType.ChangeClipCapacity, () => new ChangeClipCapacityBuff() },
            { BuffType.ChangeRefractAttr, () => new ChangeRefractAttrBuff() },
            { BuffType.ChangeScatterMuzzleProjectileAttr, () => new ChangeScatterMuzzleProjectileAttrBuff() },
            { BuffType.ReturnBullet, () => new ReturnBulletBuff() },
            { BuffType.ChangeScatter, () => new ChangeScatterBuff() },
            { BuffType.Revive, () => new ReviveBuff() },
            { BuffType.ChangeSkillAttr, () => new ChangeSkillAttrBuff() },
            { BuffType.ChangeWeakPoint, () => new ChangeWeakPointBuff() },
            { BuffType.ChangeBulletCast, () => new ChangeBulletCastBuff() },
            { BuffType.DescSkillInterval, () => new DescSkillIntervalBuff() },
            { BuffType.StopInputBuff, () => new StopInputBuff() },
            { BuffType.LimitDamage, () => new LimitDamage() },
            { BuffType.SkillIgnoreChargeCountAndDamage, () => new SkillIgnoreChargeCountAndDamageBuff() },
            {BuffType.IncreaseSkillConsume,()=>new IncreaseSkillConsumeBuff()},
            {BuffType.ChangeWeaponLevel,()=>new ChangeWeaponLevelBuff()},
            {BuffType.FixationAttrMax,()=>new FixationAttrMaxBuff()},
            {BuffType.ConvertAttr,()=>new ConvertAttrBuff()},
            {BuffType.ArmorDamageReduction,()=>new ArmorDamageReductionBuff()},
            {BuffType.ChangeAttrBySlash,()=>new ChangeAttrBySlashBuff()},
            {BuffType.AddBuffTime,()=>new AddBuffTimeBuff()},
            {BuffType.ChangeSplitTriggerExecuteCount,()=>new ChangeSplitTriggerExecuteCountBuff()},
            {BuffType.Bind,()=>new BindBuff()},
            {BuffType.NoInterruptArmorRegen,()=>new NoInterruptArmorRegenBuff()},
            {BuffType.RangeDamage,()=>new RangeDamageBuff()},
            {BuffType.AddSkillLauncherShootSpeed,()=>new AddSkillLauncherShootSpeedBuff()},
            {BuffType.AddSkillLauncherShootCount,()=>new AddSkillLauncherShootCountBuff()},
            {BuffType.ExBuffHarm,()=>new ExBuffHarmBuff()},
            {BuffType.ArmorBreakOverflowReduce,()=>new ArmorBreakOverflowReduceBuff()},
            {BuffType.AddSkillLauncherBulletCount,()=>new AddSkillLauncherBulletCountBuff()},
            {BuffType.AddSkillLauncherExtraShootCount,()=>new AddSkillLauncherExtraShootCountBuff()},
            {BuffType.ChangeSkillLauncherBullet,()=>new ChangeSkillLauncherBulletBuff()},
            {BuffType.AddWeaponHitSkill,()=>new AddWeaponHitSkillBuff()},
            {BuffType.ChangeWeaponSkill,()=>new ChangeWeaponSkillBuff()},
            {BuffType.ChangeWeaponDestroySkill,()=>new ChangeWeaponDestroySkillBuff()},
            { BuffType.ChangeWeaponShootSkill, () => new ChangeWeaponShootSkillBuff() },
            { BuffType.IgnoreDamageRange, () => new IgnoreDamageRange() },
            { BuffType.EndAddBuff, () => new EndAddBUff() },
            { BuffType.MonsterUnselectable, () => new MonsterUnselectableBuff() },
            { BuffType.ChangeProjectileActionExecuteCount, () => new ChangeProjectileActionExecuteCountBuff() },
            { BuffType.ChangeAttractionAreaAttrBuffType, () => new ChangeAttractionAreaAttrBuff() },
            { BuffType.MoveTimeLayerBuff, () => new MoveTimeLayerBuff() },
            { BuffType.MonsterSkillSelectionPauseBuff, () => new MonsterSkillSelectionPauseBuff() },
            { BuffType.ContinuousShootLayerBuff, () => new ContinuousShootLayerBuff() },
            { BuffType.ChangePlayerMoveRangeBuff, () => new ChangePlayerMoveRangeBuff() },
            { BuffType.ImmuneAttract,()=>new ImmuneAttractBuff()},
            {BuffType.ChangeWeaponBullet,()=>new BuffInfo()}
        };
    }
}
