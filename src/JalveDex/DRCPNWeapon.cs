/*
 * Holds weapon config rows in a static table keyed by weapon id. ParseDataRow rebuilds that table
 * from JSON text and GetConfig reads one row back. Each row carries the weapon's clip, fire,
 * range, accuracy, aiming and word-pool settings.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 武器
    /// </summary>
    [Serializable]
    public class DRCPNWeapon : BasicCfg
    {
        public int m_nWeaponId = 0;
        public int m_nModelID = 0;
        public int m_nWeaponType = 0;
        public int[] m_szWeaponAttr = Array.Empty<int>();
        public int m_nClips = 0;
        public int m_nFillcartridgeAinTime = 0;
        public int hitSkill = -1;
        public int shootSkill = -1;
        public int m_nEndSkillId = 0;
        public int m_nBaseRougeID = 0;
        public int fireCountLimit = 1;      // shots between two runs of the shoot skill
        public int m_nLauncherId = 0;       // launcher row the weapon fires through
        public int m_nReloadTime = 0;       // ms
        /// <summary>
        /// The default of 1000 is one shot per second, and 2500 would be 2.5 shots per second.
        /// </summary>
        public int m_nFireRate = 1000;      // shots per second x 1000
        public int m_nShootRangeMax = 0;    // cm
        public int m_nShootFlyRangeMax = 0; // cm
        public int[] m_szLockRougeID = Array.Empty<int>();
        public int[] m_szOwnerHeroID = Array.Empty<int>();
        public int[][] m_bannedVocabGroups = Array.Empty<int[]>();
        public int[] m_blueWeapLexicon = Array.Empty<int>();
        public int[] m_purpleWeapLexicon = Array.Empty<int>();
        public int[] m_orangeWeapLexicon = Array.Empty<int>();
        public int[] m_szShoot_Accuracy = Array.Empty<int>();
        public int[] m_szJingZhunRate = Array.Empty<int>();
        public int Move_Accuracy_Floor = 0;
        public int Move_Accuracy_Decline = 0;
        public int Move_Accuracy_Stopspeed = 0;
        public int Jump_Accuracy_Floor = 0;
        public int Jump_Accuracy_Decline = 0;
        public int Jump_Accuracy_Stopspeed = 0;
        public int Shoot_Accuracy_Toplimit = 0;
        public int Shoot_Accuracy_Floor = 0;
        public int Shoot_Accuracy_Floor_Time = 0;
        public int Shoot_Accuracy_Cease = 0;
        public AimParam m_pLabianAimParam = new AimParam();
        public AimParam m_pSightAimParam = new AimParam();

        public static Dictionary<int, DRCPNWeapon> m_szDict = new Dictionary<int, DRCPNWeapon>();

        public override int Id => m_nWeaponId;

        public override bool ParseDataRow(string json)
        {
            // The whole table is replaced, so rows from an earlier call do not survive.
            m_szDict = JsonU.LoadU<int, DRCPNWeapon>(json);
            return true;
        }

        public static DRCPNWeapon GetConfig(int id)
        {
            // An id not in the table, including any id before ParseDataRow has run, gives null,
            // which callers must check.
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Returns the row's clip size as it stands. DropItemMgr.PickDropWeapon uses it to fill a
        /// picked weapon whose clip count is below zero.
        /// </summary>
        public int MaxClips()
        {
            return m_nClips;
        }
    }
}
