/*
 * Creates skill actions by type name through reflection and reuses released instances from a stack
 * per type. It also passes action target queries on to the game-play target manager. Type lookups
 * are cached by name, failed ones included, and only access to the pool is locked.
 */
using System;
using System.Collections.Generic;
using JalveDex;

/// <summary>
/// 技能行为按类名创建并复用；行为的目标查找
/// </summary>
public static class SkillActionPoolMgr
{
    private static readonly Dictionary<string, Type> s_szType = new Dictionary<string, Type>();
    private static readonly Dictionary<Type, Stack<SkillActionBase>> s_szPool = new Dictionary<Type, Stack<SkillActionBase>>();

    /// <summary>
    /// 取一个类名为 sClassName 的行为（DRCPNSkillAction.m_sClassName）
    /// </summary>
    public static SkillActionBase Get(string sClassName)
    {
        if (string.IsNullOrEmpty(sClassName)) return null;
        // A name that does not resolve, or resolves to a type not derived from SkillActionBase, is
        // cached as null. That name is then looked up only once and returns null on every call.
        if (!s_szType.TryGetValue(sClassName, out var type))
        {
            type = Type.GetType(sClassName);
            if (type != null && !typeof(SkillActionBase).IsAssignableFrom(type)) type = null;
            s_szType[sClassName] = type;
        }
        // An abstract action type cannot be instantiated, so it is rejected here even though it
        // stays in the type cache.
        if (type == null || type.IsAbstract) return null;
        lock (s_szPool)
        {
            if (s_szPool.TryGetValue(type, out var pool) && pool.Count > 0) return pool.Pop();
        }
        // Only parameterless constructors are used. Callers must run InitSkillAction before using
        // the new or pooled action.
        return (SkillActionBase)Activator.CreateInstance(type);
    }

    /// <summary>
    /// 行为结束：清理后放回池子（清理被推迟的行为不放回）
    /// </summary>
    public static void Release(SkillActionBase action)
    {
        action.Free();
        // An action that is still not free after Free is kept out of the pool. The Contains check
        // stops the same instance being pushed twice.
        if (!action.isFree) return;
        lock (s_szPool)
        {
            if (!s_szPool.TryGetValue(action.GetType(), out var pool))
                s_szPool[action.GetType()] = pool = new Stack<SkillActionBase>();
            if (!pool.Contains(action)) pool.Push(action);
        }
    }

    /// <summary>
    /// 按目标配置为技能（行为）找目标
    /// </summary>
    public static List<TargetableObj> OnGetActionTargetInfo(TargetableObj pOwner, SkillBase pSkill, SkillActionBase pAction, int nMaxNum, int nTargetId, object pExtData, SkillAimContext aimContext = default)
    {
        var gamePlay = pOwner.m_GamePlay;
        // pExtData is used as the search centre only when it is a SkillTagCenter. Any other value
        // gives a null centre.
        var center = pExtData as SkillTagCenter;
        return gamePlay.m_skillTargetMgr.GetTag(gamePlay.m_skillTagFrom.SetData(pOwner, pSkill), nTargetId, center, 0f, nMaxNum, null, aimContext, 0);
    }
}
