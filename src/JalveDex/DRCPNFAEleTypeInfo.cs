/*
 * Loads the element type table into a static dictionary keyed by type number; its rows carry only
 * that number. The six type codes are named as constants.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 元素类型
    /// </summary>
    [Serializable]
    public class DRCPNFAEleTypeInfo : BasicCfg
    {
        public int m_nEType = 0;

        public static Dictionary<int, DRCPNFAEleTypeInfo> m_szDict = new Dictionary<int, DRCPNFAEleTypeInfo>();

        public override int Id => m_nEType;

        public override bool ParseDataRow(string json)
        {
            // Replaces the whole dictionary on each load.
            m_szDict = JsonU.LoadU<int, DRCPNFAEleTypeInfo>(json);
            return true;
        }

        public const int EleTypeEvt = 1;

        public const int RPFight = 2;

        public const int DropItem = 3;

        public const int EleTypeGift = 4;

        public const int MysteriousChest = 5;

        public const int EnFight = 6;
    }
}
