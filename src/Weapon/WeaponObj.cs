using System.Collections.Generic;
using JalveDex;

namespace TrueSync
{
    /// <summary>
    /// A weapon in the player's hands: its row, the rounds in the clip, its attributes (by source) and
    /// the launcher the shots go through.
    /// </summary>
    public class WeaponObj
    {
        public PlayerWeapon weaponSystem;
        public DRCPNWeapon weaponXml;
        public WeaponData weaponData;
        public WeaponLauncher launcher;
        public int clipSize;
        public int damageLayer;

        readonly Dictionary<string, int[]> m_szAttrBySource = new Dictionary<string, int[]>();
        int m_nClipMaxCache;

        public WeaponObj(PlayerWeapon system, DRCPNWeapon xml)
        {
            weaponSystem = system;
            weaponXml = xml;
            weaponData = new WeaponData(0, xml.m_nModelID, system.owner != null ? system.owner.Id : 0, xml.m_nWeaponId);
            launcher = new WeaponLauncher(xml.m_nLauncherId, this);
            RefreshClipMaxCache();
        }

        /// <summary>
        /// Sets the attribute pairs [id, value, id, value...] that come from one source, replacing what
        /// that source gave before.
        /// </summary>
        public void AddWeaponAttr(int[] attrPairs, string source)
        {
            m_szAttrBySource[source] = attrPairs ?? System.Array.Empty<int>();
        }

        public long GetWeaponAttr(int attrId)
        {
            long value = 0;
            foreach (var pairs in m_szAttrBySource.Values)
            {
                for (int i = 0; i + 1 < pairs.Length; i += 2)
                {
                    if (pairs[i] == attrId)
                        value += pairs[i + 1];
                }
            }
            return value;
        }

        public void RefreshClipMaxCache()
        {
            m_nClipMaxCache = weaponXml.MaxClips();
        }

        public int GetRemainClipMax() => m_nClipMaxCache;

        /// <summary>Shots per second.</summary>
        public float GetFireRate() => weaponXml.m_nFireRate * 0.001f;

        public float GetShootRangeMax() => weaponXml.m_nShootRangeMax * 0.01f;

        public float GetShootFlyRangeMax() => weaponXml.m_nShootFlyRangeMax * 0.01f;
    }
}
