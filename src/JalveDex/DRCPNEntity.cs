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
    }
}
