using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attributes of one unit: base values by id, temporary values stacked per tag, and the
/// current HP and armor against their maxima.
/// </summary>
public class AttrData
{
    public int m_nId;
    private readonly Dictionary<int, AttrItemValue> m_szAttr = new Dictionary<int, AttrItemValue>();
    private readonly TagAttrData m_pTagAttr = new TagAttrData();
    private readonly Dictionary<int, long> m_szTempAttr = new Dictionary<int, long>();

    public long m_nHp;
    public long m_nMaxHp;
    public long m_nTempHp;
    public long m_nArmor;
    public long m_nMaxArmor;
    /// <summary>What is left to lose: HP plus armor.</summary>
    public long m_nHealthValue => m_nHp + m_nArmor;
    public long nMaxHP_Origin;
    public long nMaxArmor_Origin;

    /// <summary>Raised after temporary attributes change when asked to (AddTempAttrs).</summary>
    public event Action<AttrData> OnTempAttrChanged;

    public AttrData(int nId)
    {
        m_nId = nId;
    }

    private sealed class AttrItemValue : JalveDex.AttrItem
    {
    }

    /// <summary>The attribute with this id, created at 0 when first asked for.</summary>
    public JalveDex.AttrItem this[int nAttrId]
    {
        get
        {
            if (!m_szAttr.TryGetValue(nAttrId, out AttrItemValue item))
            {
                item = new AttrItemValue { id = nAttrId };
                m_szAttr.Add(nAttrId, item);
            }
            return item;
        }
    }

    public void CleanData()
    {
        m_szAttr.Clear();
        m_pTagAttr.m_szTagAttr.Clear();
        m_szTempAttr.Clear();
        m_nHp = m_nMaxHp = m_nTempHp = m_nArmor = m_nMaxArmor = 0;
        nMaxHP_Origin = nMaxArmor_Origin = 0;
    }

    /// <summary>Base values from an attribute map (the defaults plus a unit's config).</summary>
    public void InitAttr(AttrMap attrs)
    {
        foreach (var pair in attrs)
        {
            this[pair.Key].m_realValue = pair.Value;
        }
        RefreshHpArmor(true);
    }

    /// <summary>Adds (id, value) pairs to the base values.</summary>
    public void AddAttrs(int[] szAttr)
    {
        if (szAttr == null) return;
        for (int i = 0; i + 1 < szAttr.Length; i += 2)
        {
            this[szAttr[i]].m_realValue += szAttr[i + 1];
        }
        RefreshHpArmor(false);
    }

    /// <summary>Sets (id, value) pairs over the base values.</summary>
    public void CoverAttrs(List<int> szAttr, string sFrom)
    {
        if (szAttr == null) return;
        for (int i = 0; i + 1 < szAttr.Count; i += 2)
        {
            CoverAttr(szAttr[i], szAttr[i + 1]);
        }
        RefreshHpArmor(false);
    }

    public void CoverAttrs(int nAttrId, long nValue)
    {
        CoverAttr(nAttrId, nValue);
        RefreshHpArmor(false);
    }

    private void CoverAttr(int nAttrId, long nValue)
    {
        switch (nAttrId)
        {
            case (int)EAttribute.Hp:
            case (int)EAttribute.SaveHealth:
                m_nHp = nValue;
                break;
            case (int)EAttribute.Armor:
            case (int)EAttribute.SaveArmor:
                m_nArmor = nValue;
                break;
            case (int)EAttribute.OriginalHp:
                nMaxHP_Origin = nValue;
                break;
            case (int)EAttribute.OriginalArmor:
                nMaxArmor_Origin = nValue;
                break;
        }
        this[nAttrId].m_realValue = nValue;
    }

    /// <summary>
    /// Max HP and armor follow their attributes; the current values keep within them (and start
    /// full when asked to).
    /// </summary>
    private void RefreshHpArmor(bool bFull)
    {
        long maxHp = GetAttrValue((int)EAttribute.MaxHp);
        long maxArmor = GetAttrValue((int)EAttribute.MaxArmor);
        if (nMaxHP_Origin == 0 || bFull) nMaxHP_Origin = maxHp;
        if (nMaxArmor_Origin == 0 || bFull) nMaxArmor_Origin = maxArmor;
        m_nMaxHp = maxHp;
        m_nMaxArmor = maxArmor;
        if (bFull)
        {
            m_nHp = m_nMaxHp;
            m_nArmor = m_nMaxArmor;
        }
        m_nHp = Math.Min(m_nHp, m_nMaxHp + m_nTempHp);
        m_nArmor = Math.Min(m_nArmor, m_nMaxArmor);
    }

    /// <summary>The attribute's base value plus its temporary stack.</summary>
    public long GetAttrValue(int nAttrId)
    {
        long value = m_szAttr.TryGetValue(nAttrId, out AttrItemValue item) ? item.m_realValue : 0;
        if (m_szTempAttr.TryGetValue(nAttrId, out long temp)) value += temp;
        return value;
    }

    /// <summary>The attribute as a skill or weapon (its unique id, 0 for the unit itself) sees it.</summary>
    public int GetAttr(int nAttrId, int nUniqueId)
    {
        return (int)GetAttrValue(nAttrId);
    }

    /// <summary>Temporary (id, value) pairs stacked under a tag.</summary>
    public void AddTempAttrs(int[] szAttr, string sTag = "", bool bSetTempAttrEvent = false)
    {
        if (szAttr == null) return;
        m_pTagAttr.AddValue(sTag ?? "", szAttr);
        for (int i = 0; i + 1 < szAttr.Length; i += 2)
        {
            m_szTempAttr.TryGetValue(szAttr[i], out long v);
            m_szTempAttr[szAttr[i]] = v + szAttr[i + 1];
        }
        RefreshHpArmor(false);
        if (bSetTempAttrEvent) OnTempAttrChanged?.Invoke(this);
    }

    public void SubTempAttrs(int[] szAttr, string sTag = "")
    {
        if (szAttr == null) return;
        m_pTagAttr.SubValue(sTag ?? "", szAttr);
        for (int i = 0; i + 1 < szAttr.Length; i += 2)
        {
            m_szTempAttr.TryGetValue(szAttr[i], out long v);
            m_szTempAttr[szAttr[i]] = v - szAttr[i + 1];
        }
        RefreshHpArmor(false);
    }

    /// <summary>The temporary value of an attribute (the default when none is stacked).</summary>
    public long GetTempAttrValue(int nAttrId, long nDef)
    {
        return m_szTempAttr.TryGetValue(nAttrId, out long v) ? v : nDef;
    }

    /// <summary>Heals (or hurts, when negative) within 0 and max HP plus temporary HP.</summary>
    public long AddHp(long nValue, string sFrom, bool bShow)
    {
        long old = m_nHp;
        m_nHp = Math.Clamp(m_nHp + nValue, 0, m_nMaxHp + m_nTempHp);
        return m_nHp - old;
    }

    public long AddArmor(long nValue)
    {
        long old = m_nArmor;
        m_nArmor = Math.Clamp(m_nArmor + nValue, 0, m_nMaxArmor);
        return m_nArmor - old;
    }

    /// <summary>Current HP in ten-thousandths of max HP.</summary>
    public int GetHP_TenThousandth()
    {
        return m_nMaxHp <= 0 ? 0 : (int)(m_nHp * 10000 / m_nMaxHp);
    }

    /// <summary>Current HP and armor together in ten-thousandths of their maxima.</summary>
    public int GetHANowMax_TenThousandth()
    {
        long max = m_nMaxHp + m_nMaxArmor;
        return max <= 0 ? 0 : (int)((m_nHp + m_nArmor) * 10000 / max);
    }
}
