/*
 * Holds the settings of an attract area entity. Init first runs the base initialization, then
 * copies the target id, interval and buff list from the stored skill action config. The attraction
 * strength and falloff, the end action list, and the tip parameters and text are not set by Init;
 * each is stored later by its own setter. Every setter only assigns the values it is given, with
 * no checks.
 */
using UnityEngine;
using JalveDex;

public class AttractAreaData : ObjectEntityData
{
    public AttractAreaData(int entityId, int typeId) : base(entityId, typeId)
    {
    }

    public override ObjectEntityType nType => ObjectEntityType.AttractArea;

    /// <summary>
    /// 吸引区域的标记类型ID（目标配置ID）
    /// 用于确定破心脏区域内哪些目标应该被吸引
    /// </summary>
    public int m_nTagID { get; private set; }

    /// <summary>
    /// 吸引区域的持续时间（毫秒）
    /// 从破心脏动作的IntervalMilSec获取
    /// </summary>
    public int m_nCD { get; private set; }

    /// <summary>
    /// 附加到区域内目标的Buff（用于免背）
    /// 对应DRCPNSkillAction的m_szBuffId
    /// </summary>
    public int[] m_szBuff { get; private set; }

    /// <summary>
    /// 吸引强度（模式1使用）
    /// </summary>
    public int m_nAttractPower { get; private set; }

    /// <summary>
    /// 吸引随距离衰减类型（模式1使用）
    /// </summary>
    public int m_nAttractFalloffType { get; private set; }

    /// <summary>
    /// 吸附持续时间满后执行的动作 ID 列表。
    /// 非空时，区域结束不再当场释放后续动作；
    /// BossAreaCtrl 会在牵引持续阶段结束后触发这些动作。
    /// </summary>
    public int[] m_szEndActionIdList { get; private set; }

    /// <summary>
    /// 吸附区域个人提示参数，按需求协议传给客户端提示队列和前端展示。
    /// </summary>
    public int[] m_szAttractTipParam { get; private set; }

    /// <summary>
    /// 吸附区域个人提示文本，按需求协议传给客户端提示队列和前端展示。
    /// </summary>
    public string m_sAttractTipText { get; private set; }

    /// <summary>
    /// 初始化吸附区域数据
    /// </summary>
    public override void Init(int nSustaintime,
                              TargetableObjectData pOwnerData,
                              int[] szCallEntitySound,
                              bool bIsEnemy,
                              DRCPNSkillAction pSkillActionCfg,
                              SkillBase pSkill)
    {
        // The lines below read m_pSkillActionCfg rather than the pSkillActionCfg argument, so they
        // depend on base.Init having stored the config first.
        base.Init(nSustaintime, pOwnerData, szCallEntitySound, bIsEnemy, pSkillActionCfg, pSkill);

        m_nTagID = m_pSkillActionCfg.m_nTargetId;
        m_nCD = m_pSkillActionCfg.m_nIntervalMilSec;
        // Only the array reference is kept, so the property shares the same array object with the
        // config entry.
        m_szBuff = m_pSkillActionCfg.m_szBuffId;
    }

    /// <summary>
    /// 设置吸附参数（供需求协议 8001 初始化使用）
    /// </summary>
    public void SetAttractParam(int power, int falloffType)
    {
        m_nAttractPower = power;
        m_nAttractFalloffType = falloffType;
    }

    /// <summary>
    /// 设置吸附持续结束后的动作列表。
    /// 需求协议 8001 的“区域持续5秒后沉降动作”通过该字段传入。
    /// </summary>
    public void SetEndActionIdList(int[] actionIdList)
    {
        // The caller's array is stored as passed, including null, and shares that array instead of
        // copying it.
        m_szEndActionIdList = actionIdList;
    }

    /// <summary>
    /// 设置吸附区域个人提示参数。
    /// </summary>
    public void SetAttractTipParam(int[] tipParam, string tipText)
    {
        m_szAttractTipParam = tipParam;
        // Null text is stored as an empty string. The parameter array is kept as passed and may be
        // null.
        m_sAttractTipText = tipText ?? string.Empty;
    }
}
