/*
 * Holds the data for an object entity spawned by a skill action. Init stores the owner, duration,
 * sounds, enemy flag, action config and skill, then captures a snapshot of the source and adds
 * this instance to the skill data's m_szEntity list. The snapshot holds the skill id, source
 * unique id, force, position and axes, damage parameters, range bonus and interval reduction.
 * Damage, buff and timing code can then use values fixed at creation instead of the owner's
 * current state, and CanUseLiveSkillDamage reports whether that live state is still usable.
 * SetDestroyOnOwnerDeath and OnEntityHide change the entity's membership in that list later.
 */
using GHGameKit;
using UnityEngine;
using GAME_VECTOR3 = System.Int32;
namespace JalveDex
{
    public class ObjectEntityData : EntityData
    {
        public TargetableObjectData m_pOwnerData = null;
        public DRCPNSkillAction m_pSkillActionCfg = null;
        public SkillBase m_pSkill = null;
        public SkillActionBase m_pSkillAction = null;
        DamageCfgParam m_pSkillDamageParamSnapshot = null;
        DamageFromData m_pDamageFromDataSnapshot = null;
        int m_nRangePerSnapshot = 0;
        int m_nRangeAddDisSnapshot = 0;
        int m_nIntervalDescPerSnapshot = 0;
        public TargetableObjectData m_pParentObjData { get; private set; } = null;
        public int m_nAttachPoint { get; private set; } = 0;
        public TargetableObjectData m_pFollowObjData { get; private set; } = null;
        public Vector3 m_pPosition = Vector3.zero;
        public bool m_bHasSourceSnapshot { get; private set; } = false;
        public int m_nSourceUniqueID { get; private set; } = 0;

        public virtual ObjectEntityType nType { get { return ObjectEntityType.ObjectEntity; } }
        public int m_nSkillID = 0;
        public int m_nMaxCount = 0;
        public int m_nSustaintime = 0;
        public SkillActionDoFromType m_nDoFromType = SkillActionDoFromType.None;
        public bool m_bDestroyOnOwnerDeath { get; private set; } = true;
        public ForceType m_nSourceForce { get; private set; } = ForceType.Force0;
        Vector3 m_pSourcePos = Vector3.zero;
        Vector3 m_pSourceForward = Vector3.forward;
        Vector3 m_pSourceRight = Vector3.right;
        Quaternion m_pSourceRot = Quaternion.identity;
        int[] m_szCallEntitySound = null;    //<0,创建音; 1,Loop音; 2,结束音>   
        public bool m_bIsEnemy = false;
        public string m_sDamageFrom = "";

        public SActionParam m_pActionParam = null;
        public ObjectEntityData(int entityId, int typeId) : base(entityId, typeId)
        {
        }

        public virtual void Init(int nSustaintime,TargetableObjectData pOwnerData, int[] szCallEntitySound, bool bIsEnemy, DRCPNSkillAction pSkillActionCfg,SkillBase pSkill)
        {
            m_pOwnerData = pOwnerData;
            // Copies the inherited Position at Init time, and the snapshot falls back to it when
            // the owner has no live object.
            m_pPosition = Position;
            m_nSustaintime = nSustaintime;
            m_szCallEntitySound = szCallEntitySound;
            m_bIsEnemy = bIsEnemy;
            m_pSkillActionCfg = pSkillActionCfg;
            m_pSkill = pSkill;
            // Runs after the fields above because it reads the owner, skill and action config. It
            // reads m_pActionParam only if SetSkillAction ran before Init.
            CaptureSourceSnapshot();
            // Registration here ignores m_bDestroyOnOwnerDeath, so SetDestroyOnOwnerDeath(false)
            // only affects the list when it is called after Init.
            RegisterSkillEntity();
        }

        /// <summary>
        /// 获取持续时间
        /// </summary>
        public int nSustaintime
        {
            get
            {
                return m_nSustaintime;
            }
        }

        /// <summary>
        /// 增加持续时间
        /// </summary>
        /// <param name="nAddTime"></param>
        public void AddSustaintime(int nAddTime)
        {
            // Only a positive duration is extended; zero or below counts as infinite and is logged
            // instead. nAddTime is added as given, so 3000 plus 500 gives 3500, and a negative
            // amount shortens it.
            if (m_nSustaintime > 0)
            {
                m_nSustaintime = m_nSustaintime + nAddTime;
            }
            else
            {
                Fun.LNErr(string.Format(
                    "ObjectEntity is infinite duration, skillID:{0}",
                    m_pSkill?.m_pSkillData?.m_nSkillId ?? m_nSkillID));
            }
        }

        public bool m_bHasSkillDamageParam
        {
            get
            {
                // True only when the action config has a damage parameter array with at least two
                // entries.
                return m_pSkillActionCfg?.m_pDamageCfgParam != null && m_pSkillActionCfg.m_pDamageCfgParam.Length >= 2;
            }
        }

        public DamageCfgParam m_pSkillDamageParam
        {
            get
            {
                // The value captured at creation, which stays null when there was no damage
                // parameter or no owner at that time.
                return m_pSkillDamageParamSnapshot;
            }
        }

        public DamageFromData m_pDamageFromSnapshot
        {
            get
            {
                return m_pDamageFromDataSnapshot;
            }
        }

        private void CaptureSourceSnapshot()
        {
            // Falls back to 0 when there is no skill.
            m_nSkillID = m_pSkill?.m_nSkillId ?? m_pSkill?.m_pSkillData?.m_nSkillId ?? 0;
            m_nSourceUniqueID = ResolveSourceUniqueID();
            // Builds a readable label, so skill 1201 with action 5 gives "skillID = 1201, actionID
            // = 5".
            m_sDamageFrom = $"skillID = {m_nSkillID}, actionID = {m_pSkillActionCfg?.m_nID ?? 0}";

            var sourceObj = m_pOwnerData?.m_pTargetableObj;
            // The force is copied whenever owner data exists, even when the owner has no live
            // object.
            if(m_pOwnerData != null)
            {
                m_nSourceForce = m_pOwnerData.Forcetype;
            }

            // With a live source object, the position and axes come from its transform. Otherwise
            // they come from this entity, and forward and right are derived by rotating the unit
            // axes, so all four values stay consistent.
            if (sourceObj != null)
            {
                m_pSourcePos = sourceObj.transform.position;
                m_pSourceRot = sourceObj.transform.rotation;
                m_pSourceForward = sourceObj.transform.forward;
                m_pSourceRight = sourceObj.transform.right;
            }
            else
            {
                m_pSourcePos = m_pPosition;
                m_pSourceRot = Rotation;
                m_pSourceForward = m_pSourceRot * Vector3.forward;
                m_pSourceRight = m_pSourceRot * Vector3.right;
            }

            m_pDamageFromDataSnapshot = new DamageFromData
            {
                m_nID = m_nSkillID,
                m_nDamageType = DamageFromType.Skill,
                sourceUniqueID = m_nSourceUniqueID
            };

            // The damage parameter is captured only with at least two config entries and an owner,
            // and otherwise the snapshot stays null.
            if (m_bHasSkillDamageParam && m_pOwnerData != null)
            {
                m_pSkillDamageParamSnapshot = CaptureSkillDamageParam();
            }

            SkillDamageRangeHelper.GetRangeBonus(m_pOwnerData, m_pSkill, out m_nRangePerSnapshot, out m_nRangeAddDisSnapshot);
            // GetSnapshotInterval later applies this attribute value as a reduction in
            // ten-thousandths.
            m_nIntervalDescPerSnapshot = GetSkillAttValueAtCreate(110);
            // Set last, once every snapshot field is filled.
            m_bHasSourceSnapshot = true;
        }

        protected virtual DamageCfgParam CaptureSkillDamageParam()
        {
            // Virtual so subclasses can capture differently. It evaluates the config against the
            // owner and the context chosen by GetDamageExpressionContext.
            return m_pSkillActionCfg.GetDamageCfgParam(m_pOwnerData, GetDamageExpressionContext());
        }

        /// <summary>
        /// Tries the sources in a fixed order and the first non-zero id wins: skill data, the
        /// action param's projectile info, the action param itself, its event param, a battle
        /// event's damage source, and then the skill key. The result is 0 when all of them are zero
        /// or missing.
        /// </summary>
        private int ResolveSourceUniqueID()
        {
            int nUniqueID = m_pSkill?.m_pSkillData?.sourceUniqueID ?? 0;
            if (nUniqueID == 0)
                nUniqueID = m_pActionParam?.projectileInfo?.sourceUniqueID ?? 0;
            if (nUniqueID == 0)
                nUniqueID = m_pActionParam?.m_nUniqueID ?? 0;
            if (nUniqueID == 0)
                nUniqueID = m_pActionParam?.m_pEventParamObj?.m_nUniqueID ?? 0;
            if (nUniqueID == 0 && m_pActionParam?.m_pEventParamObj is FEPBattle battleEvent)
                nUniqueID = battleEvent.m_pDamageInfo?.pFromData?.sourceUniqueID ?? 0;
            if (nUniqueID == 0)
                nUniqueID = m_pSkill?.m_pSkillKey.m_nUniqueID ?? 0;
            return nUniqueID;
        }

        private object GetDamageExpressionContext()
        {
            var eventParam = m_pActionParam?.m_pEventParamObj;
            // The event param is returned when it exists and its unique id is non-zero.
            if (eventParam != null && eventParam.m_nUniqueID != 0)
                return eventParam;

            // Reached only when the event param is missing or has a zero id. A battle event still
            // qualifies if its damage source has a non-zero source id and is a BobmData,
            // ProjectileInfo or CPSkillInfo.
            if (eventParam is FEPBattle battleEvent &&
                battleEvent.m_pDamageInfo?.pFromData is { sourceUniqueID: not 0 } fromData &&
                (fromData is BobmData || fromData is ProjectileInfo || fromData is CPSkillInfo))
            {
                return eventParam;
            }

            var projectileInfo = m_pActionParam?.projectileInfo;
            // Same as above: projectileInfo is returned only when it exists with a non-zero id.
            if (projectileInfo != null && projectileInfo.sourceUniqueID != 0)
                return projectileInfo;

            var skillInfo = m_pSkill?.m_pSkillData;
            if (skillInfo != null && skillInfo.sourceUniqueID != 0)
                return skillInfo;

            // As a last resort, a new ProjectileInfo carries the captured skill id and source id,
            // so the expression always gets a non-null context, even one whose id is 0.
            return new ProjectileInfo
            {
                m_nID = m_nSkillID,
                sourceUniqueID = m_nSourceUniqueID
            };
        }

        private int GetSkillAttValueAtCreate(int nSkillAttrIndex, int nActionID = 0)
        {
            // Returns 0 without owner attributes or skill data, and an interval of 0 leaves
            // GetSnapshotInterval's base unchanged.
            if (m_pOwnerData?.m_pAttr == null || m_pSkill?.m_pSkillData == null)
                return 0;

            return SkillManager.GetSkillAttValue(m_pOwnerData, m_pSkill.m_pSkillData, nSkillAttrIndex, nActionID);
        }

        public void ApplySourceSnapshotTo(SkillTagFrom tagFrom)
        {
            if (tagFrom == null)
                return;

            // Passes the captured force, position and axes; only the skill and the owner's object
            // are current references.
            tagFrom.SetData(
                m_nSourceForce,
                m_pSourcePos,
                m_pSourceForward,
                m_pSourceRight,
                m_pSourceRot,
                m_pSkill,
                m_pOwnerData?.m_pTargetableObj);
        }

        public void GetSnapshotRangeBonus(out int rangePer, out int addDis)
        {
            rangePer = m_nRangePerSnapshot;
            addDis = m_nRangeAddDisSnapshot;
        }

        public int GetSnapshotInterval(int baseIntervalMs)
        {
            // Integer math in ten-thousandths, multiplying before dividing: a base of 1000 with
            // 2000 gives 1000 - 200 = 800, and with -5000 it gives 1500.
            return baseIntervalMs - (baseIntervalMs * m_nIntervalDescPerSnapshot) / 10000;
        }

        public int[] GetSnapshotBuffFrom()
        {
            // Builds a new array on each call, with a leading 3 followed by the captured skill id
            // and source unique id.
            return new int[]{3, m_nSkillID, m_nSourceUniqueID};
        }

        public bool CanUseLiveSkillDamage()
        {
            var sourceTarget = m_pOwnerData?.m_pTargetableObj;
            // True only with a skill and a living owner object that has attributes; otherwise
            // callers need the snapshot values.
            return m_pSkill != null
                && sourceTarget != null
                && !Fun.IsDeath(sourceTarget)
                && sourceTarget.m_TargetableObjectData?.m_pAttr != null;
        }

        public void AddBuffBySnapshot(int[] buffIds, TargetableObjectData targetData, BufffValue buffValue = null)
        {
            // A null buff list or target is skipped silently, while a missing owner is logged
            // before returning.
            if (buffIds == null || targetData == null)
                return;

            if (m_pOwnerData == null)
            {
                UnityEngine.Debug.LogError($"[ObjectEntityData] AddBuffBySnapshot failed. ownerData null, entityId={Id}, skillId={m_nSkillID}, actionId={m_pSkillActionCfg?.m_nID ?? 0}");
                return;
            }

            // Attributes the buff to the snapshot source rather than to the owner's current skill
            // state.
            BuffMgr.Inst.AddBuff(buffIds, targetData, m_pOwnerData, GetSnapshotBuffFrom(), buffValue, true);
        }

        /// <summary>
        /// 设置额外参数 —— 重写这个方法 可以在创建的时候直接把参数给过去
        /// </summary>
        /// <param name="pExtraParam"></param>
        public virtual void SetExtraParam(object pExtraParam)
        {

        }

        public virtual void SetSkillAction(SkillActionBase pSkillAction)
        {
            m_pSkillAction = pSkillAction;
            // pSkillAction must be non-null, since it is dereferenced at once.
            m_nDoFromType = m_pSkillAction.m_nDoFromType;

            //创建参数固定写为 none
            m_pActionParam = pSkillAction.m_sReceiveParam;
            // Falls back to an action param of type none with an empty OnceSkillDamageParam, so
            // m_pActionParam is non-null after this call.
            if (m_pActionParam == null)
            {
                m_pActionParam = new SActionParam(ActionParamFromType.none);
                m_pActionParam.m_pOnceSkillDamageParam = new OnceSkillDamageParam();
            }
        }

        public void SetDestroyOnOwnerDeath(bool value)
        {
            m_bDestroyOnOwnerDeath = value;
            // True re-adds the entity without duplicating it, because of the Contains check; false
            // removes it from the skill's list.
            if (m_bDestroyOnOwnerDeath)
                RegisterSkillEntity();
            else
                UnregisterSkillEntity();
        }
        //<summary>
        //挂点到谁身上
        //</summary>
        public void SetParentObj(TargetableObjectData pTargetData, int nAttachPoint)
        {
            m_pParentObjData = pTargetData;
            m_nAttachPoint = nAttachPoint;
        }

        /// <summary>
        /// 位置跟随谁
        /// </summary>
        /// <param name="pFollowData"></param>
        public void SetFollowObj(TargetableObjectData pFollowData)
        {
            m_pFollowObjData = pFollowData;
        }


        public int GetStartSound()
        {
            // Returns 0 when there is no sound array or it is empty.
            if (m_szCallEntitySound == null || m_szCallEntitySound.Length < 1)
                return 0;
            return m_szCallEntitySound[0];
        }

        public int GetStopSound()
        {
            // Needs at least three entries, so a two-entry array gives no stop sound (0).
            if (m_szCallEntitySound == null || m_szCallEntitySound.Length < 3)
                return 0;
            return m_szCallEntitySound[2];
        }

        /// <summary>
        /// 临时设置成 Public 
        /// 尽量避免修改此方法
        /// </summary>
        public ObjectEntity m_pEntity { get; private set; } = null;
        public void SetEntity(ObjectEntity pEntity)
        {
            m_pEntity = pEntity;
        }

        // 当实体被回收的时候调用（针对 特效类 的，不管他是循环特效，还是单次运行的）
        public void OnEntityHide()
        {
            // Takes the entity out of the skill's list and drops the view reference, while the
            // data and snapshot stay as they are.
            UnregisterSkillEntity();
            m_pEntity = null;
        }

        private void RegisterSkillEntity()
        {
            if (m_pSkill?.m_pSkillData == null)
                return;

            // The Contains check keeps a single entry per instance, whichever of Init or
            // SetDestroyOnOwnerDeath calls this.
            if (!m_pSkill.m_pSkillData.m_szEntity.Contains(this))
                m_pSkill.m_pSkillData.m_szEntity.Add(this);
        }

        private void UnregisterSkillEntity()
        {
            if (m_pSkill?.m_pSkillData == null)
                return;

            m_pSkill.m_pSkillData.m_szEntity.Remove(this);
        }
    }
}
