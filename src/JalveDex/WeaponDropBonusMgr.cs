using System.Collections.Generic;

namespace JalveDex
{
    public class WeaponDropBonusMgr
    {
        // 掉落品质权重
        private readonly Dictionary<int, int> m_wordQuaWeightDic = new Dictionary<int, int>();
        
        private Partner m_pOwner;

        public WeaponDropBonusMgr(Partner pOwner)
        {
            m_pOwner = pOwner;
        }

        public void AddWordQuaWeight(int qua, int weight)
        {
            // Repeated adds multiply the weights, e.g. 2 then 3 gives 6.
            if (m_wordQuaWeightDic.ContainsKey(qua))
            {
                m_wordQuaWeightDic[qua] = weight * m_wordQuaWeightDic[qua];
            }
            else
            {
                m_wordQuaWeightDic[qua] = weight;
            }
        }

        public void SubWordQuaWeight(int qua, int weight)
        {
            // On a new key the given weight is stored as is; otherwise the stored weight is divided
            // by it, undoing an Add of the same weight.
            if (!m_wordQuaWeightDic.TryAdd(qua, weight))
            {
                m_wordQuaWeightDic[qua] = m_wordQuaWeightDic[qua] / weight;
            }
        }
        
        public int GetWordQuaWeight(int qua)
        {
            // A quality that has no entry has weight 1, the neutral value for these
            // multiplications.
            return m_wordQuaWeightDic.GetValueOrDefault(qua, 1);
        } 
    }
}
