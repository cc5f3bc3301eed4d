namespace GameHotfix.Game
{
    /// <summary>
    /// Attribute ids under the names the battle code uses; the values are AttributeType's.
    /// </summary>
    public static class AttributeConst
    {
        public const int Attack = AttributeType.Attack;
        public const int AttackPer = AttributeType.AttackPer;
        public const int AttackRange = AttributeType.AttackRange;
        public const int BulletMoveSpeedAddPer = AttributeType.BulletMoveSpeed;
        public const int CriticalDamage = AttributeType.CriticalDamage;
        public const int CriticalRate = AttributeType.CriticalRate;
        public const int Def = AttributeType.Defence;
        public const int FullHpAddMultiply = AttributeType.FullHpSkillDamage;
        public const int FullHpAddPer = AttributeType.FullHpAttack;
        public const int HighHpAddMultiply = AttributeType.Hp80SkillDamage;
        public const int HighHpAddPer = AttributeType.Hp80Attack;
        public const int IncreaseDmg = AttributeType.IncreaseDmg;
        public const int MaxHp = AttributeType.MaxHp;
        public const int ReduceDmg = AttributeType.ReduceDmg;
    }

    /// <summary>
    /// Attribute additions the hero gets from being hit or dying (AttributeType 207, 208, 209, 214).
    /// </summary>
    public static class EffectNodeType
    {
        public const int HeroGotDamageAddFire = AttributeType.BeAttack;
        public const int HeroGotDamageAddHp = AttributeType.BeAttackRate;
        public const int HeroGotDamageHighAddFire = AttributeType.BeAttack20;
        public const int HeroDeathTriggerRelive = AttributeType.Relive;
    }

    /// <summary>
    /// "Fire" raises the hero's attack percentage.
    /// </summary>
    public static class AttributeID
    {
        public const int Fire = AttributeType.AttackPer;
    }

    /// <summary>
    /// Ids in the Attribution table: attack, crit rate and crit damage, each with a multiplier.
    /// </summary>
    public static class AttributionConstants
    {
        public const int Damage = AttributeType.Attack;
        public const int DamageMultiplier = AttributeType.AttackPer;
        public const int Critical = AttributeType.CriticalRate;
        public const int CriticalMultiplier = 311;
        public const int CriticalDamage = AttributeType.CriticalDamage;
        public const int CriticalDamageMultiplier = 321;
    }

    /// <summary>
    /// AttributionDef.Type: 0 integer, 1 float, 2 percentage.
    /// </summary>
    public static class AttributionType
    {
        public const int ACTUAL_ATTRIBUTE = 0;
        public const int FLOAT_ATTRIBUTE = 1;
        public const int PERCENTAGE_ATTRIBUTE = 2;
    }

    /// <summary>
    /// Bullet damage kinds under the names the bullets use; the values are BulletConst's.
    /// </summary>
    public static class BulletDamageType
    {
        public const int Bomb = BulletConst.DAMAGE_TYPE_POINT;
        public const int Penetrate = BulletConst.DAMAGE_TYPE_RECT;
        public const int Vuln = BulletConst.DAMAGE_TYPE_CIRCLE;
        public const int FollowHero = BulletConst.DAMAGE_TYPE_HERO;
    }

    /// <summary>
    /// The two guided chapters: the map id of each difficulty's first chapter.
    /// </summary>
    public enum DifficultyType
    {
        Normal = 1,
        Hard = 2,
    }
}
