using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// The data side of a unit that can be targeted (partner, monster, summon): its attributes,
    /// force, lock id, owner and summons, and its abnormal-state controller. Compared by reference,
    /// so it can key dictionaries while the unit moves.
    /// </summary>
    public partial class TargetableObjectData : IEventBroker
    {
        private static int s_nLockId;

        public int Id;
        public int m_nCfgID;
        public uint m_nNetID;
        /// <summary>Unique in the process, for tags and logs.</summary>
        public int m_nLockId = ++s_nLockId;
        public GamePlay gamePlay;
        public TargetableObj m_pTargetableObj;
        public AttrData m_pAttr;
        public ForceType Forcetype = ForceType.Force0;
        public int m_nSmallTeamId;
        public int m_nLifeType;
        /// <summary>FightState: alive (Normal) or not.</summary>
        public int m_nFightState = FightState.Normal;
        /// <summary>1 when this unit was summoned by another (m_pOwnerData).</summary>
        public int m_nIsCall;
        public TargetableObjectData m_pOwnerData;
        public bool m_bFollowOwnerTarget;
        /// <summary>The unit the AI follows, when it follows one.</summary>
        public TargetableObjectData m_pAIFollowTag;
        /// <summary>Playing its spawn effect (not targetable yet).</summary>
        public bool m_bYanShening;
        public ActionAreaType m_eActionAreaType = ActionAreaType.Land;
        public CallData m_pCallData = new CallData();
        public NextShootData m_pNextShootData = new NextShootData();
        public AbnormalStateCtrl m_pAbnormalStateCtrl;
        private readonly Dictionary<int, int> m_szMoveRangePer = new Dictionary<int, int>();

        public TargetableObjectData()
        {
            m_pAttr = new AttrData(0);
            m_pAbnormalStateCtrl = new AbnormalStateCtrl();
            m_pAbnormalStateCtrl.Init(this);
        }

        public TargetableObjectData(int id) : this()
        {
            Id = id;
            m_pAttr.m_nId = id;
        }

        /// <summary>A unit of a config row (its id) of a kind (type id; kept for the entity loader).</summary>
        public TargetableObjectData(int id, int typeId) : this(id)
        {
            m_nTypeId = typeId;
        }

        public int m_nTypeId;

        public Vector3 Position
        {
            get => m_pTargetableObj != null ? m_pTargetableObj.transform.position : m_pPos;
            set
            {
                m_pPos = value;
                if (m_pTargetableObj != null) m_pTargetableObj.transform.position = value;
            }
        }
        private Vector3 m_pPos;

        public Quaternion Rotation
        {
            get => m_pTargetableObj != null ? m_pTargetableObj.transform.rotation : m_pRot;
            set
            {
                m_pRot = value;
                if (m_pTargetableObj != null) m_pTargetableObj.transform.rotation = value;
            }
        }
        private Quaternion m_pRot = Quaternion.identity;

        public long GetAttrValue(int nAttrId) => m_pAttr.GetAttrValue(nAttrId);

        /// <summary>The attribute as a skill or weapon (unique id) sees it.</summary>
        public long GetAttrValue(int nAttrId, int nUniqueId) => m_pAttr.GetAttr(nAttrId, nUniqueId);

        public long GetAttrValue(AttrType eAttr) => m_pAttr.GetAttrValue((int)eAttr);

        /// <summary>The attribute with the next shot's temporary values.</summary>
        public long GetAttrValueWithTemp(int nAttrId, int nUniqueId = 0)
        {
            long value = m_pAttr.GetAttr(nAttrId, nUniqueId);
            if (m_pNextShootData.HasData)
            {
                List<int> temp = m_pNextShootData.m_pTempAttrData.m_szAttr;
                for (int i = 0; i + 1 < temp.Count; i += 2)
                {
                    if (temp[i] == nAttrId) value += temp[i + 1];
                }
            }
            return value;
        }

        public ActionAreaType GetActionAreaType() => m_eActionAreaType;

        public void GetTSPos(ref Vector3 pos) => pos = Position;

        public void GetTSForward(ref Vector3 forward)
        {
            forward = m_pTargetableObj != null ? m_pTargetableObj.transform.forward : Rotation * Vector3.forward;
        }

        /// <summary>Extra move range (per ten thousand) a skill action gets.</summary>
        public int GetPlayerMoveRangePer(int nSkillId, int nActionId)
        {
            return m_szMoveRangePer.TryGetValue(nSkillId, out int per) ? per : 0;
        }

        public void SetPlayerMoveRangePer(int nSkillId, int nPer) => m_szMoveRangePer[nSkillId] = nPer;

        public void SetTargetAnimatorPause(bool bPause)
        {
            Animator animator = m_pTargetableObj != null ? m_pTargetableObj.GetComponentInChildren<Animator>() : null;
            if (animator != null) animator.speed = bPause ? 0 : 1;
        }

        public SkillBase GetOneSkill(int nSkillId, int nUniqueID)
        {
            return skillEffectDict.TryGetValue(new SkillKey(nSkillId, nUniqueID), out SkillBase skill) ? skill : null;
        }

        /// <summary>Shots of each batch (a volley), for the bullets that look for their siblings.</summary>
        public Dictionary<int, List<TrueSync.ProjectileData>> m_szShootProjectile = new Dictionary<int, List<TrueSync.ProjectileData>>();

        public void AddShootProjectile(int nBatchId, TrueSync.ProjectileData data)
        {
            if (!m_szShootProjectile.TryGetValue(nBatchId, out var list))
            {
                m_szShootProjectile[nBatchId] = list = new List<TrueSync.ProjectileData>();
            }
            list.Add(data);
        }
    }

    /// <summary>The units a unit has summoned.</summary>
    public class CallData
    {
        public List<TargetableObjectData> m_szMyCallObj = new List<TargetableObjectData>();
    }

    /// <summary>Where a unit acts: on the ground, in the air, or both.</summary>
    public enum ActionAreaType
    {
        Land = 1,
        Sky = 2,
        All = 3,
    }
}

/// <summary>A unit's fight state (TargetableObjectData.m_nFightState).</summary>
public static class FightState
{
    public const int Normal = 0;
    public const int eAlive = Normal;
    public const int Death = 1;
}
