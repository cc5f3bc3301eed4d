/*
 * Holds hatred configuration rows loaded from JSON into one static table keyed by id. Parsing
 * replaces that table, then groups each row's flat list of hatred entries by type into a per-row
 * dictionary, which is all that GetHatredValue reads. GetConfig returns an exact match or null,
 * while GetCfgData falls back to the row keyed 1000. The other fields carry decay and
 * target-switch settings as plain integers.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Newtonsoft.Json;

namespace JalveDex
{
    /// <summary>
    /// One hatred entry: a type, the value it yields and the id it applies to. A value id of -1
    /// marks the default for its type.
    /// </summary>
    public class CfgHatreData
    {
        /// <summary>
        /// 仇恨类型
        /// 0：缺省
        /// 1：以僵尸种类区分
        /// </summary>
        public HatredType m_nType;

        /// <summary>
        /// 类型值
        /// </summary>
        public int m_nValue;

        /// <summary>
        /// 与配置表的id有关
        /// </summary>
        public int m_nValId = -1;
    }


    [Serializable]
    public class DRCPNHatredData : GHGameKit.BasicCfg
    {
        /// <summary>
        /// 获取仇恨值
        /// </summary>
        public int GetHatredValue(HatredType type, int nHId = -1, int nHType = -1)
        {
            // Types with no grouped entries yield 0. Only OnAfterDeserialize fills the grouping,
            // so a row whose grouping was never built always returns 0.
            if (!m_szHatredDatazDic.ContainsKey(type))
            {
                return 0;
            }

            var result = 0;
            for (int index = 0; index < m_szHatredDatazDic[type].Count; index++)
            {
                // Either nHId or nHType may match, and a match returns at once, while the last -1
                // entry seen becomes the default. For example, with entries [{-1,5},{7,20}], nHId
                // 7 returns 20 and nHId 3 returns 5; with no -1 entry and no match the result is
                // 0.
                if (m_szHatredDatazDic[type][index].m_nValId != -1 && (m_szHatredDatazDic[type][index].m_nValId == nHId || m_szHatredDatazDic[type][index].m_nValId == nHType))
                {
                    return m_szHatredDatazDic[type][index].m_nValue;
                }
                //这里还是会即使没有找到结果也会给默认值
                if (m_szHatredDatazDic[type][index].m_nValId == -1)
                    result = m_szHatredDatazDic[type][index].m_nValue;
            }

            return result;
        }

        public override int Id { get => m_nId; }

        public override bool ParseDataRow(string json)
        {
            // Replaces the shared static table for all instances, then builds each row's grouping.
            // Always returns true.
            m_szDict = JsonU.LoadU<int, DRCPNHatredData>(json);
            OnAfterDeserialize();
            return true;
        }

        public static DRCPNHatredData GetConfig(int id)
        {
            DRCPNHatredData data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }
            return null;
        }
        public static DRCPNHatredData GetCfgData(int id)
        {
            DRCPNHatredData data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }

            // Unknown ids fall back to the row keyed 1000, and the result is null only if that row
            // is absent too.
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }

            return null;
        }

        /// <summary>仇恨数据集合</summary>
        public Dictionary<HatredType, List<CfgHatreData>> m_szHatredDatazDic = new Dictionary<HatredType, List<CfgHatreData>>();



        /// <summary>
        /// 反序列化之后要调用这个方法
        /// </summary>
        private void OnAfterDeserialize()
        {
            // Entries keep their file order within each type list, and that order decides which
            // match GetHatredValue reaches first and which default is last.
            int index = 0;
            foreach (var item in m_szDict.Values)
            {
                for (index = 0; index < item.m_szHatredData.Count; index++)
                {
                    if (!item.m_szHatredDatazDic.ContainsKey(item.m_szHatredData[index].m_nType))
                    {
                        item.m_szHatredDatazDic.Add(item.m_szHatredData[index].m_nType, new List<CfgHatreData>());
                    }

                    item.m_szHatredDatazDic[item.m_szHatredData[index].m_nType].Add(item.m_szHatredData[index]);
                }
            }
        }




        public int m_nId = 0;

        /// <summary>仇恨数据</summary>
        public List<CfgHatreData> m_szHatredData = new List<CfgHatreData>();

        /// <summary>出生_时间_仇恨衰减
        /// 从出生死亡或第一次攻击后一段时间后，随着时间的推移，仇恨会让持续衰减
        /// </summary>
        public int m_nDeclineDelayTime = 0;

        #region 配置表添加

        /// <summary>出生_时间_仇恨衰减_百分比
        /// 表示时间衰减仇恨的时候，衰减的百分比
        /// </summary>
        public int m_nTimeDeclinePercentage = 0;

        /// <summary>出生_距离_仇恨衰减_百分比"[[1,20],[50,40],[99999999,100]]"
        /// 从出生到目标直接的距离，衰减仇恨的百分比
        /// </summary>
        public int[][] m_szDeclineDisPercentage = Array.Empty<int[]>();

        #endregion

        /// <summary>切换目标_时间_仇恨改变
        /// 僵尸对之前的目标仇恨持续多长时间
        /// </summary>
        public int m_nChangeTargetTIme = 0;

        /// <summary>切换目标_仇恨改变_百分比
        /// 僵尸对之前的目标仇恨差值大于(自身当前仇恨值*本值/100)时，重新选择目标进行攻击
        /// </summary>
        public int m_nChangeTargetTImeByHate = 0;

        /// <summary>切换目标_仇恨true_比例
        /// 良性目标比恶性目标的仇恨比例)
        /// </summary>
        public int m_nChangeTargeByHateOt = 0;

        public static Dictionary<int, DRCPNHatredData> m_szDict = new Dictionary<int, DRCPNHatredData>();
    }
}
