/*
 * Helpers for skill hits. One picks the physics layers a skill's projectiles may damage, based on
 * the owner's side. The other turns the owner's and the skill's range attributes into a size scale
 * for skill entities.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能投射物的伤害层
/// </summary>
public static class SkillProjectileHelp
{
    public const int PlayerLayer = 7;
    public const int MonsterLayer = 9;
    public const int WallLayerMask = (1 << 0) | (1 << 14) | (1 << 15);

    /// <summary>
    /// 敌方所在的层；layerType 1 时连墙体一起（打到墙上停下）
    /// </summary>
    public static LayerMask GetDamageLayer(TargetableObj owner, int layerType = 0)
    {
        // Owners on the user-friendly side hit only the monster layer (9); every other owner hits
        // only the player layer (7). layerType 1 adds layers 0, 14 and 15 on top of that.
        int mask = Force.IsUserFriend(owner.GetForceType()) ? 1 << MonsterLayer : 1 << PlayerLayer;
        if (layerType == 1) mask |= WallLayerMask;
        return mask;
    }
}

/// <summary>
/// 技能范围加成
/// </summary>
public static class SkillDamageRangeHelper
{
    /// <summary>
    /// rangePer：范围加成(万分比)；addDis：范围加成(厘米)
    /// </summary>
    public static void GetRangeBonus(TargetableObjectData owner, SkillBase skill, out int rangePer, out int addDis)
    {
        rangePer = SkillManager.GetSkillAttValue(owner, skill?.m_pSkillData, SkillAttType.range, 0);
        // RANGEMOVE is divided by 10000 with integer division, so a raw value of 15000 gives 1 cm
        // and anything below 10000 gives 0.
        addDis = SkillManager.GetSkillAttValue(owner, skill?.m_pSkillData, (int)EMATTACHPROPERTY.RANGEMOVE, 0) / 10000;
    }

    /// <summary>
    /// 范围加成折成实体缩放：1 + 万分比 + 加的距离/目标配置的距离
    /// </summary>
    public static float GetScaleByTargetRange(TargetableObjectData owner, SkillBase skill, int nTargetId)
    {
        GetRangeBonus(owner, skill, out int rangePer, out int addDis);
        float scale = 1f + rangePer / 10000f;
        var cfg = DRCPNSkillTarget.Get(nTargetId);
        // Example: rangePer 2000 and addDis 50 against a target config distance of 500 give 1 +
        // 0.2 + 0.1 = 1.3. A missing config or a distance of 0 skips the distance term, and a
        // negative total is clamped to 0.
        if (cfg != null && cfg.m_nDis > 0) scale += (float)addDis / cfg.m_nDis;
        return Mathf.Max(0f, scale);
    }
}
