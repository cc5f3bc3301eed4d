/*
 * Holds modifier amounts that abnormal states read when they are applied: one extra max layer
 * count plus, per state ID, extra layers, a duration bonus in ten-thousandths and a level bonus.
 * The controller keeps one instance per skill and one for the totals, and applies each change to
 * both.
 */
using System.Collections.Generic;

public class AbnormalStateData
{
    /// <summary>
    /// 该技能带来的额外最大叠加层数
    /// </summary>
    public int m_nExtraMaxLayer { get; private set; }

    /// <summary>
    /// 该技能带来的额外State添加 1 层效果
    /// </summary>
    public Dictionary<int, int> m_szCreateStateExtraLayer { get; private set; } = new Dictionary<int, int>();

    /// <summary>
    /// 该技能带来的状态时间增幅 万分比
    /// </summary>
    public Dictionary<int, int> m_szStateTimeAddRate { get; private set; } = new Dictionary<int, int>();

    /// <summary>
    /// 该技能带来的状态等级
    /// </summary>
    public Dictionary<int, int> m_szStateLvlAdd { get; private set; } = new Dictionary<int, int>();

    public void AddExtraMaxLayer(int nAddNum)
    {
        // Amounts of 0 or less are ignored, so Add only ever raises the value.
        if (nAddNum <= 0) return;
        m_nExtraMaxLayer += nAddNum;
    }
    public void SubExtraMaxLayer(int nSubNum)
    {
        if (nSubNum <= 0) return;
        m_nExtraMaxLayer -= nSubNum;
        // Clamped at 0, so subtracting too much cannot make the value negative.
        if(m_nExtraMaxLayer < 0) m_nExtraMaxLayer = 0;
    }

    public void AddCreateExtraLayer(int nStateID, int nAddNum)
    {
        if (nAddNum <= 0) return;
        // A missing ID starts at 0 before the amount is added.
        if (!m_szCreateStateExtraLayer.ContainsKey(nStateID)) m_szCreateStateExtraLayer.Add(nStateID, 0);
        m_szCreateStateExtraLayer[nStateID] += nAddNum;
    }
    public void SubCreateExtraLayer(int nStateID, int nSubNum)
    {
        // Unknown IDs are ignored, and an entry that falls to 0 or below is removed, so every
        // stored value is positive and a missing key means no bonus.
        if (!m_szCreateStateExtraLayer.ContainsKey(nStateID)) return;
        m_szCreateStateExtraLayer[nStateID] -= nSubNum;
        if (m_szCreateStateExtraLayer[nStateID] <= 0) m_szCreateStateExtraLayer.Remove(nStateID);
    }

    public void AddStateTimeAddRate(int nStateID, int nAddNum)
    {
        // Same rules as AddCreateExtraLayer.
        if (nAddNum <= 0) return;
        if (!m_szStateTimeAddRate.ContainsKey(nStateID)) m_szStateTimeAddRate.Add(nStateID, 0);
        m_szStateTimeAddRate[nStateID] += nAddNum;
    }
    public void SubStateTimeAddRate(int nStateID, int nSubNum)
    {
        // Same rules as SubCreateExtraLayer.
        if (!m_szStateTimeAddRate.ContainsKey(nStateID)) return;
        m_szStateTimeAddRate[nStateID] -= nSubNum;
        if (m_szStateTimeAddRate[nStateID] <= 0) m_szStateTimeAddRate.Remove(nStateID);
    }

    public void AddStateLvl(int nStateID, int nAddNum)
    {
        // Same rules as AddCreateExtraLayer.
        if(nAddNum <= 0) return;
        if (!m_szStateLvlAdd.ContainsKey(nStateID)) m_szStateLvlAdd.Add(nStateID, 0);
        m_szStateLvlAdd[nStateID] += nAddNum;
    }
    public void SubStateLvl(int nStateID, int nSubNum)
    {
        // Same rules as SubCreateExtraLayer.
        if (!m_szStateLvlAdd.ContainsKey(nStateID)) return;
        m_szStateLvlAdd[nStateID] -= nSubNum;
        if (m_szStateLvlAdd[nStateID] <= 0) m_szStateLvlAdd.Remove(nStateID);
    }
}
