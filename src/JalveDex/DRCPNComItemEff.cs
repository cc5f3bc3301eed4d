/*
 * ParseDataRow loads effect rows into a private static dictionary, and GetCfgData is the only read
 * path; it logs and returns null for an unknown ID.
 */
namespace JalveDex
{
    using System.Collections.Generic;
    using GHGameKit;
    
    /// <summary>
    /// 社区物品效果
    /// </summary>
    public class DRCPNComItemEff : LvlCfg
    {
        
        /// <summary>
        /// 当前活动时间（环境变更时间）
        /// </summary>
        public int m_nEffSec;
        
        /// <summary>
        /// 物品效果类型 DRCPNConst.COM_ITEM_EFF_TYPE_XXX
        /// </summary>
        public int m_EffType;
        
        /// <summary>
        /// label 过滤标签条件
        /// </summary>
        public List<int> m_szFilter = new();
        
        /// <summary>
        /// value 效果值 对应不同的效果类型
        /// </summary>
        public List<int> m_szEffValue = new();
        
        private static Dictionary<int, DRCPNComItemEff> m_szDict = new();
        
        /// <summary>
        /// These are five static readonly ints numbered 0 to 4. Because they are readonly rather
        /// than const, they cannot be used as switch case labels.
        /// </summary>
        public static readonly int FILL_LIB_RES = 0;
        
        public static readonly int IN_RES_P_VAL = 1;
        
        public static readonly int IN_BUILD_SPEED = 2;
        
        public static readonly int IN_TOOL_P_SPEED = 3;
        
        public static readonly int IN_POWRE_P_SPEED = 4;
        
        public override bool ParseDataRow(string cfgStr)
        {
            m_szDict = JsonU.LoadU<int, DRCPNComItemEff>(cfgStr);
            return true;
        }
        
        public static DRCPNComItemEff GetCfgData(int nCfgId)
        {
            // A missing key and a key stored with a null value are handled alike. Both are logged
            // through Fun.YJErr with the ID and then return null, e.g. GetCfgData(42) on an empty
            // table.
            if (!m_szDict.TryGetValue(nCfgId, out var data) || data == null)
            {
                Fun.YJErr("不存在的社区物品效果 " + nCfgId + " 请检查物品效果参数配置，以及社区物品效果配表 BaseAreaLevelInfo 中的 ComItemEff页");
                return null;
            }

            return data;
        }
    }
}
