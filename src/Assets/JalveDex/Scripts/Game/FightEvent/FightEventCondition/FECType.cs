/*
 * Numbers each fight event condition kind with explicit values in bands such as 1–3, 50–60,
 * 104–118, 301–314, 603–605, 901–904 and 1251–1402; DoActionTime, Random and TriggerTime are the
 * kinds the condition classes here report.
 */
namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition
{
    public enum FECType
    {
        /// <summary>
        /// Zero, so an unset FECType field reads as None.
        /// </summary>
        None = 0,
        DoActionTime = 1,
        Random = 2,
        TriggerTime = 3,
        NowHpPro = 50,
        NowArmorPro = 51,
        WeaponClipRemainPro = 52,
        HPAndArmLessDie = 53,
        KillMonster = 54,
        CheckShootCount = 55,
        MinionDeath = 56,
        OwnerKillMonsterCount = 57,
        SkillChargePro = 58,
        MainSecWeaponTypeSame = 59,
        WordEntryQualityCount = 60,
        IsTag = 104,
        HP_EXCEED_OR_BELOW = 105,
        AttackIsDualWielding = 113,
        LimitCount = 114,
        AddCount = 116,
        SkillFrom = 301,
        SkillID = 302,
        SkillHitCount = 306,
        SkillActionID = 307,
        /// <summary>
        /// Declared after 306 and 307 but numbered 303, so source order is not numeric order.
        /// </summary>
        Baotou = 303,
        WeaponDamageCrit = 304,
        BombIsDirectHit = 313,
        ProjectileId = 314,
        FirstXBullet = 603,
        LastXBullet = 604,
        WeaponType = 605,
        DamgeCheck = 901,
        ShootEnemyCount = 902,
        CheckArmorState = 903,
        DamageByHpArmorMaxPercent = 904,
        PickItemID = 1251,
        CheckBuff = 1401,
        HurtType = 1402,
    }
}
