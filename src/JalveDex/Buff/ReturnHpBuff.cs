/*
 * Heals the buff target by a share of its HP attribute, in units of 1/10000. The share comes from
 * the first buff parameter, either as a resolved expression or as the raw number. Each heal is
 * then passed on for an armor conversion that only some item-sourced partner buffs perform.
 */
using GHGameKit;

namespace JalveDex.Buff;

public class ReturnHpBuff : BuffInfo
{
    public override void OnBuffEffect()
    {
        OnAttr_HP_ARMOR();
    }

    private void OnAttr_HP_ARMOR()
    {
        // With no parameter there is no rate, so nothing is healed.
        if (m_pData == null || m_pData.m_szBuffParameters == null || m_pData.m_szBuffParameters.Length == 0)
        {
            GHLog.Error($"ReturnHpBuff config error, empty params.");
            return;
        }

        long nAttrV = m_pTargetData.GetAttrValue(AttrType.r_Attr_HP);
        int rawParam = m_pData.m_szBuffParameters[0];
        // A resolved value of zero or less returns without healing or logging, and the raw
        // parameter is not tried.
        if (TryGetReturnHpValue(rawParam, out double nV))
        {
            if (nV > 0)
            {
                // The cast truncates nV before multiplying. For example, nV 500 and HP 2000 give
                // 500*2000/10000 = 100.
                ApplyHp((long)nV * nAttrV / 10000);
            }

            return;
        }

        // When keywords are present, an unresolved parameter stops here instead of being read as a
        // plain rate.
        if (m_pData.m_keywords != null && m_pData.m_keywords.Length > 0)
        {
            GHLog.Error($"ReturnHpBuff expression unresolved. buffId={m_pData.m_nBuffID}, param={rawParam}, hasEvent={m_pBuffEffectEventParam != null}");
            return;
        }

        nV = rawParam;
        if (nV > 0)
        {
            ApplyHp((long)nV * nAttrV / 10000);
            return;
        }

        GHLog.Error($"回血buff {m_pData.Id}计算的数值小于0 : {nV}");
    }

    /// <summary>
    /// Exceptions are logged and reported as unresolved, so the caller goes on to its keyword and
    /// raw-value checks.
    /// </summary>
    private bool TryGetReturnHpValue(int rawValue, out double nValue)
    {
        try
        {
            return ExpressionHelper.TryGetExpression(rawValue, out nValue, m_pTargetData, m_pBuffEffectEventParam);
        }
        catch (System.Exception ex)
        {
            nValue = 0;
            GHLog.Error($"ReturnHpBuff expression failed. buffId={m_pData.m_nBuffID}, param={rawValue}, hasEvent={m_pBuffEffectEventParam != null}, error={ex.Message}");
            return false;
        }
    }

    private void ApplyHp(long hpValue)
    {
        // Integer division can round small heals down to 0, and those are skipped.
        if (hpValue <= 0)
        {
            return;
        }

        m_pTargetData.m_pAttr.AddHp(hpValue, "buff", true);
        TryApplyHpPackArmorConvert(hpValue);
    }

    private void TryApplyHpPackArmorConvert(long hpValue)
    {
        // The conversion needs an item source whose config type is k_CPN_APerson, and a Partner
        // target.
        if (m_nFrom != TargetActionType.k_Item)
        {
            return;
        }

        if (m_pTargetData?.m_pTargetableObj is not Partner partner)
        {
            return;
        }

        if (!DRCPNItem.m_szDict.TryGetValue(m_nFromID, out DRCPNItem pCPNItemData))
        {
            return;
        }

        if (pCPNItemData.m_nTypeC != CPNItemType.k_CPN_APerson)
        {
            return;
        }

        partner.m_wordEntryComEffMgr?.ApplyHpPackArmorConvert(hpValue, m_nFromID);
    }
}
