/*
 * Loads the equipment rows, keyed by m_nEquipID, each with its slot type. GetConfig returns null
 * for an unknown id.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 装备
    /// </summary>
    [Serializable]
    public class DRCPNEquipData : BasicCfg
    {
        public int m_nEquipID = 0;
        /// <summary>
        /// There is no initializer, so the field starts at the enum's zero value until the row sets
        /// it.
        /// </summary>
        public Equip_Pos_Type m_nPosType;

        public static Dictionary<int, DRCPNEquipData> m_szDict = new Dictionary<int, DRCPNEquipData>();

        public override int Id => m_nEquipID;

        public override bool ParseDataRow(string json)
        {
            // The dictionary is replaced whole on each load.
            m_szDict = JsonU.LoadU<int, DRCPNEquipData>(json);
            return true;
        }

        public static DRCPNEquipData GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
