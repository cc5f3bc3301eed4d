/*
 * Keeps one ReviveData per buff on the target partner's revive list: it is created on the first
 * effect and removed when the buff is deleted.
 */
namespace JalveDex.Buff;

public class ReviveBuff : BuffInfo
{
    ReviveData data = null;

    public override void OnBuffDelete()
    {
        // A target that is not a Partner never had the data added, so there is nothing to remove.
        var partner = m_pTargetData.m_pTargetableObj as Partner;
        if (partner != null)
        {
            partner.m_szReviveBuffDatas.Remove(data);
        }
    }

    public override void OnBuffEffect()
    {
        base.OnBuffEffect();

        int[] Params = GetBuffAttr();

        // Params[0] is read only here, so a later effect refreshes the other three values but
        // keeps the remaining count.
        if (data == null)
        {
            data = new ReviveData()
            {
                remainCount = Params[0],
                sourceBuff = this,
            };
            var partner = m_pTargetData.m_pTargetableObj as Partner;
            if (partner != null)
            {
                partner.m_szReviveBuffDatas.Add(data);
            }
        }

        //复活等待时间
        data.delayTime = Params[1];
        //复活血量比例
        data.hpPer = Params[2];
        //复活甲量比例
        data.arrmorPer = Params[3];
    }
}
