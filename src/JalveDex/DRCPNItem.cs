using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 物品
    /// </summary>
    [Serializable]
    public class DRCPNItem : BasicCfg
    {
        public int m_nItemID = 0;
        public int m_nType = 0;
        public int m_nTypeC = 0;
        public int m_nQa = 0;
        public int[] m_szBelongPartnerID = Array.Empty<int>();
        public int[] m_szAbility = Array.Empty<int>();	// for a weapon item: the weapon id first
        public int DropEntityId = 0;	// DRCPNEntity shown on the ground

        public static Dictionary<int, DRCPNItem> m_szDict = new Dictionary<int, DRCPNItem>();

        public override int Id => m_nItemID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNItem>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNItem GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNItem GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// m_nTypeC of a weapon item.
        /// </summary>
        public const int WeaponTypeC = 501;

        public static DRCPNItem GetItem(int nItemID)
        {
            return GetConfig(nItemID);
        }

        /// <summary>
        /// The item that stands for weapon nWeaponId.
        /// </summary>
        public static DRCPNItem GetWeaponItem(int nWeaponId)
        {
            foreach (var item in m_szDict.Values)
            {
                if (item.m_nTypeC == WeaponTypeC && item.m_szAbility.Length > 0 && item.m_szAbility[0] == nWeaponId)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
