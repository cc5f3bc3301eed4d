using System.Collections.Generic;
using TrueSync;

namespace JalveDex
{
    /// <summary>
    /// The buffs on one target, by buff id and source unique id, and the clients' copy of them.
    /// </summary>
    public class BuffController
    {
        public readonly TargetableObjectData m_pOwner;
        public readonly Dictionary<BuffIDKey, BuffInfo> BuffList = new();
        /// <summary>Where the buffs are synced to the clients; none on objects that have no network entity.</summary>
        public TargetableNetworkEntity m_pNetworkEntity;

        public BuffController(TargetableObjectData pOwner)
        {
            m_pOwner = pOwner;
        }

        public BuffInfo GetBuff(BuffIDKey key)
        {
            BuffList.TryGetValue(key, out var info);
            return info;
        }

        /// <summary>All buffs with this id, whatever their source.</summary>
        public List<BuffInfo> GetBuffsByID(int nBuffID)
        {
            var szList = new List<BuffInfo>();
            foreach (var item in BuffList.Values)
            {
                if (item.m_pData.m_nBuffID == nBuffID) szList.Add(item);
            }
            return szList;
        }

        /// <summary>
        /// Buffs whose parameters are expressions on the target are worked out again (after the target's attributes
        /// changed): each is taken off and put on again with its stacks.
        /// </summary>
        public void RefreshDynamicExpressionBuffsNow()
        {
            foreach (var info in new List<BuffInfo>(BuffList.Values))
            {
                if (info.m_bDeleted || info.m_pData.m_nInterval > 0 || !HasExpression(info)) continue;
                info.OnBuffDelete();
                for (int i = 0; i < info.m_nAdd; i++) info.OnBuffEffect();
            }
        }

        private static bool HasExpression(BuffInfo info)
        {
            foreach (var nParam in info.m_pData.m_szBuffParameters)
            {
                if (ExpressionHelper.m_szExpression.ContainsKey(nParam)) return true;
            }
            return false;
        }

        public void SyncBuff(BuffInfo info, bool bIsNew)
        {
            if (m_pNetworkEntity == null) return;
            m_pNetworkEntity.m_buffInfoList[info.Key] = new SyncBuffInfo
            {
                m_nbuffID = info.m_pData.m_nBuffID,
                m_nUniqueID = info.sourceUniqueID,
                m_nBuffGroup = info.m_pData.m_nBuffGroup,
                m_nAdd = info.m_nAdd,
                m_nStartTime = info.m_fStartTime,
                m_nEndTime = info.m_fEndTime,
                m_nNoReuseEffID = info.m_pData.m_nNoReuseEffID,
                m_bIsNew = bIsNew,
            };
        }

        public void UnsyncBuff(BuffInfo info)
        {
            m_pNetworkEntity?.m_buffInfoList.Remove(info.Key);
        }
    }
}
