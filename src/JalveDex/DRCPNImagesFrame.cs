/*
 * Holds avatar frame image rows loaded from JSON into a static table keyed by m_nAvatorId. It
 * mirrors the avatar image table, but its paths point into the ImagesFrame folder.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace JalveDex
{
    [Serializable]
    public class DRCPNImagesFrame : GHGameKit.BasicCfg
    {
        public int m_nAvatorId = 0;

        /// <summary>
        /// 头像ICON
        /// </summary>
        public string m_sIcon = string.Empty;

        public int m_nActivce = 0;

        public string m_sTip = string.Empty;

        /// <summary>
        /// For icon "x" this returns "DynamicTex/PlayerHead/ImagesFrame/x.png".
        /// </summary>
        public string GetIcon()
        {
            return "DynamicTex/PlayerHead/ImagesFrame/" + m_sIcon + ".png";
        }



        public static bool isUnlock(int id)
        {
            return false;
        }

        public override int Id { get => m_nAvatorId; }
        public override bool ParseDataRow(string json)
        {
            // Replaces the shared table for all instances and always returns true. No post-load
            // step runs here.
            m_szDict = JsonU.LoadU<int, DRCPNImagesFrame>(json);
            return true;
        }

        public static DRCPNImagesFrame GetCfgData(int id)
        {
            DRCPNImagesFrame data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }

            // Unknown ids fall back to the row keyed 1000, and then to null.
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }

            return null;
        }

        public static DRCPNImagesFrame GetConfig(int id)
        {
            DRCPNImagesFrame data;

            if (m_szDict.TryGetValue(id, out data))
            {
                return data;
            }
            return null;
        }
        public static Dictionary<int, DRCPNImagesFrame> m_szDict = new Dictionary<int, DRCPNImagesFrame>();
    }


}
