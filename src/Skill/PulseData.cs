/*
 * Two ObjectEntityData subclasses that unpack a jagged int[][] into typed fields in SetExtraParam,
 * after the base class has handled the parameter. PulseData reads radii, diffusion speed and
 * acceleration from row 0, and target config and damage values from row 1. GuangZiHeiDongData
 * takes everything from row 0 and scales three of those values by 0.01. In both classes an
 * optional extra row becomes the buff id array, which otherwise stays empty.
 */
using JalveDex;

/// <summary>
/// 脉冲环：从起始半径按初速度和加速度扩散到结束半径（厘米），每个目标受一次伤害并加 buff。
/// 参数 [[起始半径, 结束半径, 初速度, 加速度], [目标配置, 按距离算伤害, 基础伤害1, 基础伤害2], [buff…]]
/// </summary>
public class PulseData : ObjectEntityData
{
    public int m_nStartRadius;
    public int m_nEndRadius;
    public int m_nDiffusionStartSpeed;
    public int m_nDiffusionAcceleration;
    public int m_nTargetId;
    public int m_DamageIsDis;
    public int m_nBaseDamageOne;
    public int m_nBaseDamageTwo;
    public int[] m_szAddBuffId = new int[0];

    public PulseData(int entityId, int typeId) : base(entityId, typeId)
    {
    }

    public override void SetExtraParam(object pExtraParam)
    {
        base.SetExtraParam(pExtraParam);
        var szParam = pExtraParam as int[][];
        // A null or too-short parameter leaves every field at its default. The rows themselves are
        // indexed directly, so row 0 and row 1 must each hold at least four entries.
        if (szParam == null || szParam.Length < 2) return;
        m_nStartRadius = szParam[0][0];
        m_nEndRadius = szParam[0][1];
        m_nDiffusionStartSpeed = szParam[0][2];
        m_nDiffusionAcceleration = szParam[0][3];
        m_nTargetId = szParam[1][0];
        m_DamageIsDis = szParam[1][1];
        m_nBaseDamageOne = szParam[1][2];
        m_nBaseDamageTwo = szParam[1][3];
        // The extra row's array is stored as given, not copied.
        if (szParam.Length > 2) m_szAddBuffId = szParam[2];
    }
}

/// <summary>
/// 光子黑洞：把触发目标吸到中心附近，结束时落地并执行伤害行为。
/// 参数 [[触发目标配置, 吸附速度(厘米/秒), 最近吸附距离(厘米), 下落速度(百分比), 伤害行为], [目标 buff…]]
/// </summary>
public class GuangZiHeiDongData : ObjectEntityData
{
    public int m_nTriggerTagID;
    public float m_nXiFuSpeed;
    public float m_nXiFuMinDis;
    public float m_nDropSpeed;
    public int m_nDamageAction;
    public int[] m_szTagBuff = new int[0];

    public GuangZiHeiDongData(int entityId, int typeId) : base(entityId, typeId)
    {
    }

    public override void SetExtraParam(object pExtraParam)
    {
        base.SetExtraParam(pExtraParam);
        var szParam = pExtraParam as int[][];
        // Row 0 must hold at least five entries here.
        if (szParam == null || szParam.Length < 1) return;
        m_nTriggerTagID = szParam[0][0];
        // Centimetres become metres, so 350 gives 3.5. The drop-speed percentage becomes a
        // fraction in the same way, with 50 giving 0.5.
        m_nXiFuSpeed = szParam[0][1] * 0.01f;
        m_nXiFuMinDis = szParam[0][2] * 0.01f;
        m_nDropSpeed = szParam[0][3] * 0.01f;
        m_nDamageAction = szParam[0][4];
        if (szParam.Length > 1) m_szTagBuff = szParam[1];
    }
}
