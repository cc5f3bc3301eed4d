/*
 * Holds abnormal-state configuration rows in one static dictionary keyed by int, which
 * ParseDataRow replaces wholesale from a JSON string and the static lookups then read. Get,
 * GetCfgData and GetConfig all read that same dictionary but act differently on a miss. Get logs
 * an error unless the ID is -1, GetCfgData falls back to the entry stored under 1000, and
 * GetConfig returns null without logging. Lookups made before ParseDataRow runs see the empty
 * dictionary created with the type and so miss.
 */
namespace JalveDex
{
    using GHGameKit;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 异常状态配置
    /// </summary>
    [Serializable]
    public class DRCPNAbnormalState : BasicCfg
    {
        /// <summary>
        /// Shared by every instance and every static lookup. Each ParseDataRow call reassigns it
        /// rather than merging, so anyone still holding the old dictionary keeps the old rows.
        /// </summary>
        public static Dictionary<int, DRCPNAbnormalState> m_szDict = new();
        /// <summary>
        /// 异常状态ID
        /// </summary>
        public int m_nStateID = 0;
        /// <summary>
        /// 状态名称
        /// </summary>
        public string m_sName;
        /// <summary>
        /// 状态描述
        /// </summary>
        public string m_sDesc = string.Empty;
        /// <summary>
        /// 状态图标
        /// </summary>
        public string m_sIcon = string.Empty;
        /// <summary>
        /// 触发概率
        /// </summary>
        public int m_nProbability = 0;
        /// <summary>
        /// 类型（0：攻击状态，1：BUFF状态）
        /// </summary>
        public int m_nStateType = 0;
        /// <summary>
        /// 被什么状态清除
        /// </summary>
        public int m_nDelByState = 0;
        /// <summary>
        /// 冷却时间
        /// </summary>
        public int m_nCD = 0;
        /// <summary>
        /// 控制持续时间
        /// </summary>
        public int m_nControlTimeLong = 0;
        /// <summary>
        /// 控制BUFFID
        /// </summary>
        public int[] m_szControlBuffID = Array.Empty<int>();
        /// <summary>
        /// 等级控制BUFFID
        /// </summary>
        public int[][] m_szLvlControlBuffID = Array.Empty<int[]>();
        /// <summary>
        /// 控制数生命BUFF层数
        /// </summary>
        public int m_nControlLayer = 0;
        /// <summary>
        /// 持续时间
        /// </summary>
        public int m_nEffectTimeLong = 0;
        /// <summary>
        /// 持续中BuffID
        /// </summary>
        public int[] m_szEffectBuffID = Array.Empty<int>();
        /// <summary>
        /// 等级持续中BuffID
        /// </summary>
        public int[][] m_szLvlEffectBuffID = Array.Empty<int[]>();
        /// <summary>
        /// 中断时加BUFFID
        /// </summary>
        public int[] m_szOnBreakBuffID = Array.Empty<int>();
        /// <summary>
        /// 等级中断加BUFFID
        /// </summary>
        public int[][] m_szLvlOnBreakBuffID = Array.Empty<int[]>();
        /// <summary>
        /// 结束加BUFFID
        /// </summary>
        public int[] m_szOnEndBuffID = Array.Empty<int>();
        /// <summary>
        /// 等级结束加BUFFID
        /// </summary>
        public int[][] m_szLvlOnEndBuffID = Array.Empty<int[]>();
        /// <summary>
        /// 重复叠加次数
        /// </summary>
        public int m_nRepeateTime = 0;
        /// <summary>
        /// 重复叠加BUFFID
        /// </summary>
        public int[] m_szRepeateBuffID = Array.Empty<int>();
        /// <summary>
        /// 等级重复叠加BUFFID
        /// </summary>
        public int[][] m_szLvlRepeateBuffID = Array.Empty<int[]>();

        public string GetIconPath()
        {
            // Inserts m_sIcon between a fixed folder prefix and the .png extension, e.g. m_sIcon
            // "12" gives DynamicTex/SkillIcon/AbnormalState/12.png; no check is made that the file
            // exists.
            return string.Format("DynamicTex/SkillIcon/AbnormalState/{0}.png", m_sIcon);
        }

        /// <summary>
        /// 获取异常状态配置
        /// </summary>
        public static DRCPNAbnormalState Get(int nAbnormalStateID)
        {
            DRCPNAbnormalState data = null;
            DRCPNAbnormalState.m_szDict.TryGetValue(nAbnormalStateID, out data);
            // A missing key and a key stored with a null value both reach this branch.
            if (data == null)
            {
                // An ID of -1 returns null without logging; any other unknown ID, e.g. 0, is
                // reported through Fun.LNErr before null is returned.
                if (nAbnormalStateID != -1)
                {
                    Fun.LNErr(string.Format("无效的异常状态ID {0}", nAbnormalStateID));
                }

            }
            return data;
        }

        /// <summary>
        /// Exposes m_nStateID as the base-class identifier, so a row's Id is its state ID field.
        /// </summary>
        public override int Id
        {
            get => m_nStateID;
        }

        /// <summary>
        /// Loads the whole table in one call into the static dictionary; the instance it is called
        /// on is not filled, and true is returned unless LoadU throws.
        /// </summary>
        public override bool ParseDataRow(string json)
        {
            DRCPNAbnormalState.m_szDict = JsonU.LoadU<int, DRCPNAbnormalState>(json);
            return true;
        }

        /// <summary>
        /// On a miss, falls back to the row under key 1000 and returns null only if that is absent
        /// too, e.g. GetCfgData(7) with no key 7 returns row 1000 when present. Nothing is logged
        /// on either path.
        /// </summary>
        public static DRCPNAbnormalState GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            else if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }

            return null;
        }

        /// <summary>
        /// Strict lookup with no fallback and no logging: a miss simply returns null.
        /// </summary>
        public static DRCPNAbnormalState GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }

            return null;
        }

    }
}
