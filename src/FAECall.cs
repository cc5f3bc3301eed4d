/*
 * Holds the monster data list for this effect and adds no logic to its base.
 */
using TrueSync;

/// <summary>
/// 刷怪
/// </summary>
public class FAECall : FightActionEffectBase
{
    public MonsterData[] m_pCallMonsterData;

    public FAECall()
    {
    }
}
