using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 属性信息
    /// </summary>
    [Serializable]
    public class DRCPNAttrInfo : BasicCfg
    {
        public int m_nAttrID = 0;

        public static Dictionary<int, DRCPNAttrInfo> m_szDict = new Dictionary<int, DRCPNAttrInfo>();

        public override int Id => m_nAttrID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNAttrInfo>(json);
            return true;
        }

        /// <summary>
        /// Adds the [attr, value] pairs of szExtra to szBase: a value of an attribute already there is
        /// added to it, a new attribute is appended. Either may be null.
        /// </summary>
        public static int[] AddExtraBasicAttData(int[] szBase, int[] szExtra)
        {
            if (szExtra == null || szExtra.Length < 2) return szBase;
            var attrs = new List<int>(szBase ?? Array.Empty<int>());
            for (int i = 0; i + 1 < szExtra.Length; i += 2)
            {
                int nIndex = -1;
                for (int j = 0; j + 1 < attrs.Count; j += 2)
                {
                    if (attrs[j] == szExtra[i]) { nIndex = j; break; }
                }
                if (nIndex >= 0) attrs[nIndex + 1] += szExtra[i + 1];
                else { attrs.Add(szExtra[i]); attrs.Add(szExtra[i + 1]); }
            }
            return attrs.ToArray();
        }
    }
}
