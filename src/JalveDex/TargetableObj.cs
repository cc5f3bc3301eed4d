using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// A unit in a room that can be targeted (partner, monster, summon): its data, its room's
    /// GamePlay, its AI and the objects it owns.
    /// </summary>
    public partial class TargetableObj : MonoBehaviour, ITarget, ILife
    {
        public TargetableObjectData m_TargetableObjectData;
        public GamePlay m_GamePlay;
        public CharacterNode m_pCharacterNode;
        public bool m_bInitEntityOK;
        public bool CanBeDamged = true;
        public ActorState m_nState = ActorState.Common;
        public int m_nLifeType;
        /// <summary>The player (character) id this unit belongs to.</summary>
        public int m_nCid;
        /// <summary>Distance to the AI's target, kept by the AI.</summary>
        public float m_fToAIDis;
        public float ModeHeight = 2f;
        public PhysicsScene m_pPhysicsScene;
        protected bool m_bAIPause;
        protected bool m_bSkillPause;
        protected readonly List<ObjectEntity> m_szOwnedObj = new List<ObjectEntity>();

        public HaterComponent HaterComponent { get; } = new HaterComponent();

        public int Id => m_TargetableObjectData?.Id ?? 0;
        public uint NetObjID => m_TargetableObjectData?.m_nNetID ?? 0;
        public bool IsAIPause => m_bAIPause;
        public bool IsSkillPause => m_bSkillPause;

        /// <summary>Every unit of a room, for the mode's pause and clean-up.</summary>
        public static IEnumerable<TargetableObj> GetAll(GamePlay gamePlay)
        {
            gamePlay.m_szTargetableObjs.RemoveWhere(obj => obj == null);
            return gamePlay.m_szTargetableObjs;
        }

        /// <summary>Ties the unit to its data and its room.</summary>
        public virtual void InitTargetable(TargetableObjectData data, GamePlay gamePlay)
        {
            m_TargetableObjectData = data;
            m_GamePlay = gamePlay;
            data.m_pTargetableObj = this;
            data.gamePlay = gamePlay;
            m_pPhysicsScene = gameObject.scene.GetPhysicsScene();
            if (m_pCharacterNode == null) m_pCharacterNode = GetComponentInChildren<CharacterNode>();
            gamePlay.m_szTargetableObjs.Add(this);
            m_bInitEntityOK = true;
        }

        public virtual ForceType GetForceType() => m_TargetableObjectData?.Forcetype ?? ForceType.Force0;

        public Vector3 GetTSPos() => transform.position;

        public Vector3 TSForward => transform.forward;

        public Vector3 GetHeadCenter() => transform.position + Vector3.up * ModeHeight;

        /// <summary>Where shots leave from: the node's muzzle, else the unit's head height.</summary>
        public virtual Transform OnGetPlaceShoot()
        {
            return m_pCharacterNode != null ? m_pCharacterNode.transform : transform;
        }

        /// <summary>The ground point below the unit.</summary>
        public Vector3 GetCloserFloorPoint()
        {
            Vector3 pos = transform.position;
            if (m_pPhysicsScene.Raycast(pos + Vector3.up * 0.5f, Vector3.down, out RaycastHit hit, 100f))
            {
                return hit.point;
            }
            return pos;
        }

        public virtual void SetAIPause(bool bPause)
        {
            m_bAIPause = bPause;
        }

        public virtual void SetSkillPause(bool bPause)
        {
            m_bSkillPause = bPause;
        }

        public virtual void OnSetPos(Vector3 pos)
        {
            transform.position = pos;
        }

        public virtual void OnSetRot(Quaternion rot)
        {
            transform.rotation = rot;
        }

        public void AddOwnedObj(ObjectEntity obj)
        {
            if (obj != null && !m_szOwnedObj.Contains(obj)) m_szOwnedObj.Add(obj);
        }

        public void DelOwnedObj(ObjectEntity obj)
        {
            m_szOwnedObj.Remove(obj);
        }

        /// <summary>Takes the unit out of its room: its owned objects, then itself.</summary>
        public virtual void OnDestroyEntity()
        {
            foreach (ObjectEntity obj in m_szOwnedObj.ToArray())
            {
                if (obj != null) Destroy(obj.gameObject);
            }
            m_szOwnedObj.Clear();
            m_GamePlay?.m_szTargetableObjs.Remove(this);
            if (m_TargetableObjectData != null) m_TargetableObjectData.m_nFightState = FightState.Death;
            if (Mirror.NetworkServer.active && TryGetComponent(out Mirror.NetworkIdentity identity) && identity.netId != 0)
            {
                Mirror.NetworkServer.Destroy(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        protected virtual void OnDestroy()
        {
            m_GamePlay?.m_szTargetableObjs.Remove(this);
        }
    }

    public static class TargetableObjExtension
    {
        /// <summary>Gone, or dead.</summary>
        public static bool IsDeath(this TargetableObj obj)
        {
            return obj == null || obj.m_TargetableObjectData == null || obj.m_TargetableObjectData.IsDeath();
        }

        /// <summary>Gone, out of the fight, or out of hp (as an instance method it would hide this null check).</summary>
        public static bool IsDeath(this TargetableObjectData data)
        {
            return data == null || data.m_nFightState != FightState.Normal || data.m_pAttr.m_nHp <= 0 && data.m_pAttr.m_nMaxHp > 0 || data.m_pTargetableObj == null;
        }
    }
}
