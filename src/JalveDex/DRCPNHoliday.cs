/*
 * Holds holiday configuration rows loaded from JSON into a static table keyed by m_nHoliday. After
 * loading, each row turns its vacation and non-vacation jagged arrays into dictionaries keyed from
 * 1. A lookup returns an exact match, or through GetCfgData the row keyed 1000.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace JalveDex
{
    [Serializable]
    public class DRCPNHoliday : GHGameKit.BasicCfg
    {
        public Dictionary<int, int[]> m_szVacationDic = new Dictionary<int, int[]>();
        public Dictionary<int, int[]> m_szNotVacationDic = new Dictionary<int, int[]>();
        
        /// <summary>
        /// Row i of each array goes under key i+1, so two rows give keys 1 and 2. Dictionary.Add
        /// throws on a repeated key, so this must run only once per object.
        /// </summary>
        public void InitDicData()
        {
            for (int i = 0; i < m_szVacation.Length; i++)
            {
                m_szVacationDic.Add(i+1, m_szVacation[i]);

            }

            for (int i = 0; i < m_szNotVacation.Length; i++)
            {
                m_szNotVacationDic.Add(i + 1, m_szNotVacation[i]);

            }

        }
        public int m_nHoliday = 0;

        public int[][] m_szVacation = Array.Empty<int[]>();
        
        public int[][] m_szNotVacation = Array.Empty<int[]>();

        public static Dictionary<int, DRCPNHoliday> m_szDict = new Dictionary<int, DRCPNHoliday>();

        public override int Id { get => m_nHoliday; }
        public override bool ParseDataRow(string json)
        {
            // Replaces the shared table, then indexes every row. Always returns true.
            m_szDict = JsonU.LoadU<int, DRCPNHoliday>(json);
            OnAfterDeserialize();
            return true;
        }

        public static DRCPNHoliday GetCfgData(int id)
        {
            DRCPNHoliday data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }

            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }

            return null;
        }

        public static DRCPNHoliday GetConfig(int id)
        {
            DRCPNHoliday data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// 反序列化之后要调用这个方法
        /// </summary>
        private void OnAfterDeserialize()
        {
            foreach (var key in m_szDict.Keys)
            {
                m_szDict[key].InitDicData();
            }
        }
    }


}
