/*
 * Tracks one skill on a character: a cooldown end time in ms, optional charges that refill over
 * time, and bullet attributes per action, created on first request. StartCD shortens the cooldown
 * by cdSpeed. SkillChargData counts down the current charge and adds charges until the count
 * reaches its maximum.
 */
using System.Collections.Generic;
using JalveDex;
using RougeSkill;

/// <summary>
/// 技能冷却数据，时间单位毫秒（房间时间 gamePlay.m_time*1000）
/// </summary>
public class SkillCDData
{
    public enum TimeType
    {
        Old,
        Update,
        Begin,
    }

    /// <summary>
    /// 冷却结束的时间
    /// </summary>
    public float m_nBeginTime;
    /// <summary>
    /// 上次按冷却速度结算的时间
    /// </summary>
    public float m_nCDUpdateTime;
    /// <summary>
    /// 已经走过的冷却
    /// </summary>
    public float m_nCDOldTime;

    public void SetData(TimeType type, float value)
    {
        switch (type)
        {
            case TimeType.Old: m_nCDOldTime = value; break;
            case TimeType.Update: m_nCDUpdateTime = value; break;
            case TimeType.Begin: m_nBeginTime = value; break;
        }
    }
}

/// <summary>
/// 充能技能：m_nChargCount 层，每层充能 m_nChargTime 毫秒
/// </summary>
public class SkillChargData
{
    public int m_nChargCount;
    public int m_nMaxChargCount;
    public int m_nChargTime;
    public bool m_IsIngoreConsume;
    private float m_fChargeLeft;

    public bool IsCharging() => m_nChargCount < m_nMaxChargCount;

    /// <summary>
    /// type 1：减少当前层剩余的充能时间；type 2：返还充能时间
    /// </summary>
    public void OnUpdateTimelongByAtt(int type, int value)
    {
        // Leftover time carries over. With a 1000 ms charge time, 300 ms left and value 1700, the
        // loop adds two charges (-1400, then -400, then 600) if there is room. Once the count is
        // full, the time left resets to one whole charge time.
        m_fChargeLeft -= value;
        while (m_fChargeLeft <= 0 && IsCharging())
        {
            m_nChargCount++;
            m_fChargeLeft += m_nChargTime;
        }
        if (!IsCharging()) m_fChargeLeft = m_nChargTime;
    }

    public int GetAllTimeLong() => m_nChargTime;

    public int GetFristChargTimeLong() => (int)m_fChargeLeft;

    public bool Consume()
    {
        // When consumption is ignored, the count is untouched and the call still succeeds.
        if (m_IsIngoreConsume) return true;
        if (m_nChargCount <= 0) return false;
        // Using a charge from full starts a fresh charge timer. Below full, the running timer
        // keeps its progress.
        if (m_nChargCount == m_nMaxChargCount) m_fChargeLeft = m_nChargTime;
        m_nChargCount--;
        return true;
    }

    public void Update(float deltaMs)
    {
        // deltaMs is truncated to an int, so fractions of a ms are lost on each update.
        if (IsCharging()) OnUpdateTimelongByAtt(1, (int)deltaMs);
    }
}

/// <summary>
/// 角色身上一个技能的数据：冷却、充能、属性、召出的实体
/// </summary>
public class CPSkillInfo
{
    public int m_nSkillId;
    public int m_nCd;
    public int sourceUniqueID;
    public int m_nCurrentCastHitCount;
    public SkillCDData m_pCDData = new SkillCDData();
    public SkillChargData m_pChargData;
    public AttrData m_pAttr;
    public SyncSkillInfoData syncSkillInfo = new SyncSkillInfoData();
    public List<ObjectEntityData> m_szEntity = new List<ObjectEntityData>();
    private readonly Dictionary<int, BulletAttr> m_szZiDanAttr = new Dictionary<int, BulletAttr>();

    public CPSkillInfo(int nSkillId, int nUniqueID, int nCd)
    {
        m_nSkillId = nSkillId;
        sourceUniqueID = nUniqueID;
        m_nCd = nCd;
        m_pAttr = new AttrData(nSkillId);
        syncSkillInfo.m_nUniqueID = nUniqueID;
    }

    /// <summary>
    /// 每个技能行为发出的子弹各有一份属性
    /// </summary>
    public BulletAttr GetZiDanAttr(int nActionId)
    {
        // The attribute object is created on the first request for an action id and reused after
        // that.
        if (!m_szZiDanAttr.TryGetValue(nActionId, out var attr))
        {
            attr = new BulletAttr();
            m_szZiDanAttr.Add(nActionId, attr);
        }
        return attr;
    }

    public bool IsInCD(float nowMs) => m_pCDData.m_nBeginTime > nowMs;

    public void StartCD(float nowMs, int cdSpeed)
    {
        m_pCDData.SetData(SkillCDData.TimeType.Old, 0);
        m_pCDData.SetData(SkillCDData.TimeType.Update, nowMs);
        // The cooldown scales by 10000/(10000+cdSpeed). With m_nCd 2000 and cdSpeed 10000, the
        // skill is ready 1000 ms after nowMs; cdSpeed 0 keeps the full 2000.
        m_pCDData.SetData(SkillCDData.TimeType.Begin, nowMs + m_nCd * 10000f / (10000 + cdSpeed));
    }
}
