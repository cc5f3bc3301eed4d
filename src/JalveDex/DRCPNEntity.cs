using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 实体资源: an entity id and the prefab name under Assets/Prefabs/Entity.
    /// </summary>
    [Serializable]
    public class DRCPNEntity : BasicCfg
    {
        public int m_nEntityId = 0;
        public string AssetName = string.Empty;

        public static Dictionary<int, DRCPNEntity> m_szDict = new Dictionary<int, DRCPNEntity>();

        public override int Id => m_nEntityId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNEntity>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNEntity GetCfgData(int id)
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

        public static DRCPNEntity GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
