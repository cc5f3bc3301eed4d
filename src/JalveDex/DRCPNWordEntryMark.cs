/*
 * Holds word-entry mark config rows in a static dictionary that ParseDataRow rebuilds from JSON
 * and the static lookups read, so lookups find nothing until a parse has run; GetIconPath turns a
 * row's icon name into a texture path.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace JalveDex
{
    /// <summary>
    /// [配置] 词条标记
    /// </summary>
    [Serializable]
    public class DRCPNWordEntryMark : GHGameKit.BasicCfg
    {
        /// <summary>
        /// Key
        /// </summary>
        public int m_nMarkId = 0;
        /// <summary>
        /// 标记名
        /// </summary>
        public string m_sName = string.Empty;
        /// <summary>
        /// 类型
        /// </summary>
        public int m_nType = 0;
        /// <summary>
        /// 描述
        /// </summary>
        public string m_sDesc = string.Empty;
        /// <summary>
        /// 背景颜色
        /// </summary>
        public string m_sBgColor = string.Empty;
        /// <summary>
        /// Icon路径
        /// </summary>
        public string m_sIcon = string.Empty;
        
        /// <summary>
        /// Uses the mark id as the row's key for the base config type.
        /// </summary>
        public override int Id { get { return m_nMarkId; } }

        public static Dictionary<int, DRCPNWordEntryMark> m_szDict = new Dictionary<int, DRCPNWordEntryMark>();
        /// <summary>
        /// 读配置表 
        /// </summary>
        public override bool ParseDataRow(string json)
        {
            // Replaces the whole shared table, so rows from any earlier parse are dropped.
            m_szDict = JsonU.LoadU<int, DRCPNWordEntryMark>(json, Array.Empty<JsonConverter>());
            return true;
        }

        /// <summary>
        /// 获取配置
        /// </summary>
        public static DRCPNWordEntryMark GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var cfg))
            {
                return cfg;
            }
            // On a miss, falls back to the row under key 1000; gives null only if that is absent
            // too.
            if (m_szDict.TryGetValue(1000, out cfg))
            {
                return cfg;
            }
            return null;
        }

        /// <summary>
        /// Unlike GetCfgData, has no fallback: a missing id gives null.
        /// </summary>
        public static DRCPNWordEntryMark GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var cfg))
            {
                return cfg;
            }
            return null;
        }

        public string GetIconPath()
        {
            // A null or empty icon name gives an empty path; otherwise "abc" gives
            // ".../CiTiaoLiuPai/abc.png".
            if (string.IsNullOrEmpty(m_sIcon))
                return "";
            return $"DynamicTex/SupplyTreasure/CiTiaoLiuPai/{m_sIcon}.png";
        }
    }
}
