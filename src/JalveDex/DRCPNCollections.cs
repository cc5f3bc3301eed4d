using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 收藏: the words, items and weapon skins the account collects before the run can give them.
    /// </summary>
    [Serializable]
    public class DRCPNCollections : BasicCfg
    {
        public int m_nId = 0;               // the word or item id it unlocks
        public int m_nSkinWeaponId = 0;     // for a skin: the weapon
        public int m_nSkinId = 0;

        public static Dictionary<int, DRCPNCollections> m_szDict = new Dictionary<int, DRCPNCollections>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNCollections>(json);
            return true;
        }
    }
}
