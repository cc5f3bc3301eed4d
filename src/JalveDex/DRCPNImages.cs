/*
 * Holds avatar image rows loaded from JSON into a static table keyed by m_nAvatorId, and builds
 * image paths from each row's icon name. A lookup returns an exact match, or through GetCfgData
 * the row keyed 1000.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace JalveDex
{
    [Serializable]
    public class DRCPNImages : GHGameKit.BasicCfg
    {
        public int m_nAvatorId = 0;

        /// <summary>
        /// 头像ICON
        /// </summary>
        public string m_sIcon = string.Empty;

        public int m_nActivce = 0;

        public string m_sTip = string.Empty;

        /// <summary>
        /// Builds a full asset path, so icon "x" gives "Assets/Artwork/DynamicTex/x.png". An
        /// unknown id returns an empty string, with no fallback to 1000.
        /// </summary>
        public static string RefreshPartnerAvatar(int nId)
        {
            DRCPNImages data;
            m_szDict.TryGetValue(nId, out data);
            if (data != null)
            {
                return "Assets/Artwork/DynamicTex/" + data.m_sIcon + ".png";
            }
            return "";
        }
        
        /// <summary>
        /// Unlike RefreshPartnerAvatar, this gives a path that starts at
        /// DynamicTex/PlayerHead/Images/ and has no Assets prefix.
        /// </summary>
        public string GetIcon()
        {
            return "DynamicTex/PlayerHead/Images/" + m_sIcon + ".png";
        }

        public static bool isUnlock(int id)
        {
            return false;
        }

        public override int Id { get => m_nAvatorId; }
        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNImages>(json);
            return true;
        }

        public static DRCPNImages GetCfgData(int id)
        {
            DRCPNImages data;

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

        public static DRCPNImages GetConfig(int id)
        {
            DRCPNImages data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }
            return null;
        }
        public static Dictionary<int, DRCPNImages> m_szDict = new Dictionary<int, DRCPNImages>();
    }


}
