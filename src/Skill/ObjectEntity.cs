/*
 * Skill entity component that holds its controller and finds its GamePlay from the game object the
 * first time it is read, then caches it. The setter overrides that cache. EffectDuration and
 * SkillEntityACData are plain data holders.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能实体（网络实体上挂的实体组件）：指向控制器；由实体加载器显示时 Visible
/// </summary>
public class ObjectEntity : GameEntity
{
    private GamePlay m_pGamePlay;
    public ObjectEntityCtrl m_pCtrl;

    public GamePlay m_GamePlay
    {
        get
        {
            if (m_pGamePlay == null) m_pGamePlay = Fun.GetGamePlay(gameObject);
            return m_pGamePlay;
        }
        set => m_pGamePlay = value;
    }

    public Transform Entity => transform;
}

/// <summary>
/// 实体结束动画时长
/// </summary>
public class EffectDuration : MonoBehaviour
{
    public float EndTime = 1f;
}

/// <summary>
/// 实体动作事件参数
/// </summary>
public class SkillEntityACData
{
    public int m_nEventId;
}
