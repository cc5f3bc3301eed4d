/*
 * Holds one skill action row and the static table of all rows. ParseDataRow replaces the table
 * from JSON and then builds each row's m_private_map from m_szPrivateParam, and the private-value
 * getters read only that map. The damage and move-speed helpers in the other part of this class
 * turn m_pDamageCfgParam, m_nDamageTextId and speed into run values, taking the first text id as
 * the default one.
 */
using System;
using System.Collections.Generic;
using GHGameKit;
using OneOf;

namespace JalveDex
{
    /// <summary>
    /// 技能行为
    /// </summary>
    [Serializable]
    public partial class DRCPNSkillAction : BasicCfg
    {
        public int m_nID = 0;
        public string m_sClassName = string.Empty;	// the SkillAction class that runs it
        public int[] m_pDamageCfgParam = Array.Empty<int>();	// [damage type, value or expression id, hit count]
        public int[] m_nDamageTextId = Array.Empty<int>();	// normalId, critId, headId
        public int m_nTargetId = 0;
        public int m_nPosType = 0;
        public int[] m_szPosParam = Array.Empty<int>();
        public int m_nAttachId = 0;
        public int m_nStayMilSec = 0;
        public int m_nEntityId = 0;
        public int m_nIntervalMilSec = 0;
        public int m_nIntervaltime = 0;
        public int[] m_szActionList = Array.Empty<int>();
        public int m_nActionListType = 0;
        public int[] m_szPosCenterEffect = Array.Empty<int>();
        public int m_nRepeatCount = 0;
        public int m_nDamage = 0;
        public int m_nReduceCD = 0;
        public int m_nEventType = 0;
        public int m_nJumpToGroundHeight = 0;
        public int[] m_szJumpInfo = Array.Empty<int>();
        public int m_nJumpEndNoGround = 0;
        public int m_nMoveType = 0;
        public int m_nStartAni = 0;
        public int hitTargetEnd = 0;
        public int reFindOnLost = 0;
        public int reFindTargetId = 0;
        public int speed = 0;	// value or expression id
        public int m_nMoveDis = 0;
        public int[] m_szComParam = Array.Empty<int>();
        public int[] m_szMoveHitAction = Array.Empty<int>();
        public int m_nHitNotEnd = 0;
        public int m_nLauhcherId = 0;
        public int m_nWaitMilSec = 0;
        public int m_nWarnAreaId = 0;
        public int m_nBTagPosType = 0;
        public int[] m_szBTagPosParam = Array.Empty<int>();
        public int m_nReGetTarget = 0;
        public int[] m_pShootTimes = Array.Empty<int>();
        public int m_nProjectileLayerType = 0;
        public int skipEndActionAfterHit = 0;
        public int m_nMaxCount = 0;
        public int m_nSpeed = 0;
        public int m_nOnceRefractCount = 0;
        public int m_nSlashWaitTime = 0;
        public int m_nSlashEffId = 0;
        public int m_nFlyEntityId = 0;
        public int m_nChangeTargetId = 0;
        public float aimLength = 0f;
        public int startPosId = 0;
        public int targetPosId = 0;
        public int aimLineType = 0;
        /// <summary>
        /// Defaults to -1 rather than 0, unlike the other ids here.
        /// </summary>
        public int aimLineId = -1;
        public int aimLineFlashTime = 0;
        public int penetration_layer = 0;
        public int[] m_szBuffId = Array.Empty<int>();
        public int m_nBuffIntervalTime = 0;
        public int[][] m_szEntityParam = Array.Empty<int[]>();	// the spawned entity's own settings (ObjectEntityData.SetExtraParam)
        /// <summary>
        /// Filled from the data. The getters do not read it directly; they use m_private_map, which
        /// is built from it.
        /// </summary>
        public Dictionary<string, long> m_szPrivateParam = new Dictionary<string, long>();	// the action class's own settings by name

        public static Dictionary<int, DRCPNSkillAction> m_szDict = new Dictionary<int, DRCPNSkillAction>();

        public override int Id => m_nID;

        /// <summary>
        /// Replaces the whole table, then builds each row's lookups.
        /// </summary>
        public override bool ParseDataRow(string json)
        {
            // Replaces the table for all rows, whichever instance the call runs on.
            m_szDict = JsonU.LoadU<int, DRCPNSkillAction>(json);
            foreach (var row in m_szDict.Values)
            {
                // m_private_map is NonSerialized, so it stays empty until this runs. Without the
                // loop, every private lookup would miss and fall back to its default.
                row.OnAfterDeserialize();
            }
            return true;
        }

        public static DRCPNSkillAction GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public int m_Id => m_nID;

        /// <summary>
        /// m_szPrivateParam, as the action classes read it.
        /// </summary>
        [NonSerialized]
        public Dictionary<string, OneOf<long, object>> m_private_map = new Dictionary<string, OneOf<long, object>>();

        public int[] GetDamageTextIds()
        {
            // Returns the row's own array, so changing its entries changes the configuration for
            // every later reader.
            return m_nDamageTextId;
        }

        public bool TryGetPrivateIntValue(string key, out int value)
        {
            value = 0;
            // False when the key is absent or when the entry holds an object rather than a long.
            if (!m_private_map.TryGetValue(key, out var param) || !param.IsT0) return false;
            // Narrows the long with an int cast, so stored values are expected to fit in int.
            value = (int)param.AsT0;
            return true;
        }

        public int GetPrivateIntValue(string key, int defaultValue)
        {
            // For a missing key, GetPrivateIntValue(key, 5) returns 5.
            return TryGetPrivateIntValue(key, out int value) ? value : defaultValue;
        }

        private void OnAfterDeserialize()
        {
            // Clearing first keeps names from an earlier fill from lingering if this runs again on
            // the same row.
            m_private_map.Clear();
            foreach (var param in m_szPrivateParam)
            {
                // Each long is stored as the first OneOf case, which TryGetPrivateIntValue checks
                // with IsT0.
                m_private_map[param.Key] = param.Value;
            }
        }
    }
}
