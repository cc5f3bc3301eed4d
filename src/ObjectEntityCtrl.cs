/*
 * Base controller for spawned skill entities. Init links the entity and its data, copies the
 * source snapshot into m_pTagFromObj, and attaches the entity to a parent or follow target while
 * that target is alive. Start marks the entity synced, sets the animator state to 1, registers it
 * with its owner and, for a positive sustain time, schedules ShowEnd. Ending runs ShowEnd →
 * SyncedEnd → OnShowEnd, then either delays EndOK for an end animation or calls it at once. EndOK
 * does its work only once. The DoDamage overloads fill one shared parameter object and send it
 * through the live skill or the scene-entity damage path.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;
using TrueSync;
using JalveDex;

public class ObjectEntityCtrl : MonoBehaviour
{
    [SerializeField] public ObjectEntityData m_pEntityData = null;//技能实体的数据

    protected ObjectEntity m_pObject;//实体的堆代码
    protected ObjectEntityACCtrl m_pACCtrl;//播放ac的堆代码
    protected ObjAttachCtrl m_pObjAttachCtrl;//跟随附加的对象
    protected ObjFollowCtrl m_pObjFollowCtrl;//跟随对象跟随
    protected Animator m_pAnimator = null;//动画控制器

    /// <summary>
    /// Handle of the sustain timer. Zero means no timer is pending, which EndOK checks.
    /// </summary>
    protected long m_pWaitEnd = 0;
    /// <summary>
    /// Handle of the delayed EndOK scheduled for the end animation.
    /// </summary>
    protected long EndCoroutineNode = 0;
    /// <summary>
    /// Makes EndOK run once even when it is reached from several paths.
    /// </summary>
    bool m_bEndOK = false;//是否已经通知GamePlay死亡了

    int m_nstateHash = Animator.StringToHash("state");//动画控制的关键行为
    private SkillActionBase m_pSkillAction;

    public bool m_bIsSync = false;
    public SkillTagFrom m_pTagFromObj { get; private set; } = new SkillTagFrom();
    private SkillTagCenter m_pTagCenterObj = new SkillTagCenter();

    public ForceType GetForceType() { return m_pEntityData.m_nSourceForce; }
    public ObjectEntityType GetEntityType() { return m_pEntityData.nType; }
    public SkillTagCenter TagCenterObj
    {
        get
        {
            // Refreshed on every read from the current position and orientation. Callers get the
            // same shared instance, which the next read overwrites.
            m_pTagCenterObj.SetData(m_pEntityData.m_pPosition, m_pObject.transform.forward, m_pObject.transform.right, m_pEntityData.Rotation);
            return m_pTagCenterObj;
        }
    }

    protected GamePlay m_gamePlay => m_pObject.m_GamePlay;

    /// <summary>
    /// Reused by every DoDamage call and cleared at the start of each one.
    /// </summary>
    protected DoSkillDamageParam m_pDoSkillDamageParam = new DoSkillDamageParam();

    //设置参数基础
    public virtual void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        m_pObject = pObject;
        m_pEntityData = pData;

        m_pObject.m_pCtrl = this;
        m_pEntityData.SetEntity(m_pObject);

        //表示还没有同步
        m_bIsSync = false;

        // Source data is copied into the tag origin here. Subclasses such as PulseCtrl overwrite
        // its position afterwards.
        m_pEntityData.ApplySourceSnapshotTo(m_pTagFromObj);

        // The attach component is always present, so SyncedEnd can call UnAttach without a null
        // check.
        m_pObjAttachCtrl = m_pObject.gameObject.GetOrAddComponent<ObjAttachCtrl>();
        if (!m_pEntityData.m_pParentObjData.IsDeath())
            m_pObjAttachCtrl.SetAttach(m_pObject.Entity, m_pEntityData.nType, m_pEntityData.m_pParentObjData.m_pTargetableObj, m_pEntityData.m_nAttachPoint);

        // The follow component is created only for a living follow target, so m_pObjFollowCtrl may
        // stay null.
        if (!m_pEntityData.m_pFollowObjData.IsDeath())
        {
            m_pObjFollowCtrl = m_pObject.gameObject.GetOrAddComponent<ObjFollowCtrl>();
            m_pObjFollowCtrl.SetFollow(m_pObject.Entity, m_pEntityData.m_pFollowObjData.m_pTargetableObj);
        }
    }

    //AC的事件
    public virtual void OnACEvent(SkillEntityACData param) { }

    //开始运行
    public virtual void Start()
    {
        m_bIsSync = true;

        //不管你是什么实体 我这里对齐一下实体名称 这样打包出去的时候就是可以方便美术查看了
        transform.name = "Entity" + m_pEntityData.Id.ToString();

        //找到动画控制器
        SetAnimator();

        // Registration with the owner is matched by the removal in EndOK, which uses the same
        // condition.
        if (m_pEntityData.m_bDestroyOnOwnerDeath && !(m_pEntityData.m_pOwnerData?.m_pTargetableObj).IsDeath())
            m_pEntityData.m_pOwnerData.m_pTargetableObj.AddOwnedObj(m_pObject);

        int nStartSoundID = m_pEntityData.GetStartSound();

        // A sustain time of 0 or less schedules nothing. For example, 3000 calls ShowEnd after
        // 3000 ms.
        if (m_pEntityData.nSustaintime > 0)
            m_pWaitEnd = Fun.GetGamePlay(gameObject).m_timer.DelayMilliseconds(m_pEntityData.nSustaintime, ShowEnd);
    }

    public virtual void SetAnimator()
    {
        m_pAnimator = GetComponent<Animator>();
        if (m_pAnimator != null)
        {
            AnimatorControllerMgr.CheckAnimatorParameter(m_pAnimator);
            // State 1 means active. ShowEnd sets 0 to play the end.
            AnimatorControllerMgr.SetAnimatorParameter(m_pAnimator, m_nstateHash, 1);
        }
    }

    //离开同步场景
    public void SyncedEnd()
    {
        // SyncedEnd can be reached from ShowEnd and QiangZhiDel, and this flag lets it unwind only
        // once.
        if (!m_bIsSync)
            return;

        m_bIsSync = false;

        if (m_pACCtrl != null)
            m_pACCtrl.ACEnd(m_pEntityData);

        m_pObjAttachCtrl.UnAttach();

        OnSyncedEnd();
    }

    //离开同步场景
    public virtual void OnSyncedEnd()
    {

    }
    //失去同步的一个处理管理器
    public virtual void ToEnd()
    {
        // The sustain timer is cancelled first so it cannot fire ShowEnd a second time.
        Fun.GetGamePlay(gameObject).m_timer.Cancel(ref m_pWaitEnd);

        ShowEnd();
    }

    //结束播放
    public virtual void ShowEnd()
    {
        SyncedEnd();//不同步

        OnShowEnd();

        int nStopSoundID = m_pEntityData.GetStopSound();

        // The end-animation path needs a nonzero stop sound and an animator with a controller that
        // accepts state 0. In every other case EndOK runs immediately.
        if (nStopSoundID != 0)
        {
            if (m_pAnimator != null)
            {
                if (m_pAnimator.runtimeAnimatorController == null)
                {
                    Fun.LNErr("这个<color=#00ff00>实体</color>没有动画控制器,请查是否需要加还是漏掉了....找美术对一下.......实体ID:" + m_pEntityData.TypeId);
                }
                else
                {
                    //死亡的动画控制器的结束参数设定为0
                    if (m_pAnimator != null && AnimatorControllerMgr.SetAnimatorParameter(m_pAnimator, m_nstateHash, 0))
                    {
                        //如果注册了死亡的事件
                        EffectDuration pEDuration = GetComponent<EffectDuration>();
                        // The wait defaults to 1 and is replaced by EffectDuration.EndTime when
                        // that component exists.
                        float fWaitTime = 1;
                        if (pEDuration != null)
                            fWaitTime = pEDuration.EndTime;

                        EndCoroutineNode = Fun.GetGamePlay(gameObject).m_timer.Delay(fWaitTime, EndOK);
                        return;
                    }
                }
            }
        }

        EndOK();
    }

    public virtual void OnShowEnd()
    {

    }

    public virtual void EndOK()
    {
        if (m_bEndOK)
            return;

        m_bEndOK = true;

        // If EndOK is reached directly, the pending delayed call is cancelled so it does nothing
        // later.
        Fun.GetGamePlay(gameObject)?.m_timer?.Cancel(EndCoroutineNode);
        //清空StandingTimer
        if (m_pWaitEnd != 0)
            Fun.GetGamePlay(gameObject)?.m_timer?.Cancel(ref m_pWaitEnd);

        if (m_pEntityData.m_bDestroyOnOwnerDeath && !(m_pEntityData.m_pOwnerData?.m_pTargetableObj).IsDeath())
            m_pEntityData.m_pOwnerData.m_pTargetableObj.DelOwnedObj(m_pObject);

        //同样可能死亡得太快这里处理一下
        if (m_pObject == null)
        {
            return;
        }

        //被提前同步进来的才需要销毁
        if (m_pObject.Visible)
        {
            m_pEntityData.OnEntityHide();
            GameManager.ResEntityLoader.HideEntity(m_pObject);//销毁实体
        }
        else
        {
            //覆盖代码类型的时间销毁
            m_pEntityData.OnEntityHide();
            Mirror.NetworkServer.Destroy(this.gameObject);
        }
    }

    //强制删除
    public void QiangZhiDel()
    {
        // Same as ShowEnd but without the end animation: EndOK follows at once.
        SyncedEnd();//不同步

        OnShowEnd();

        Fun.GetGamePlay(gameObject)?.m_timer?.Cancel(ref m_pWaitEnd);
        EndOK();
    }

    public void OnHide()
    {
        ToEnd();
    }

    #region auto 伤害

    //最简单的攻击功能
    protected long[] DoDamage(List<TargetableObj> szTagList, Vector3 pCenterPos)
    {
        // Clearing is needed because the parameter object is shared with the other overload.
        m_pDoSkillDamageParam.Clear();
        m_pDoSkillDamageParam.skillDamage = m_pEntityData.m_pSkillDamageParam;
        PrepareDamageParam(m_pDoSkillDamageParam.skillDamage, pCenterPos);
        m_pDoSkillDamageParam.sFrom = m_pEntityData.m_sDamageFrom;
        m_pDoSkillDamageParam.pDamageCenterPos = pCenterPos;

        if (m_pEntityData.m_pActionParam != null)
            m_pDoSkillDamageParam.pDamageNumParam = m_pEntityData.m_pActionParam.m_pOnceSkillDamageParam;

        m_pDoSkillDamageParam.nSkillActionID = m_pEntityData.m_pSkillActionCfg.m_Id;

        // With live skill damage the skill computes the hit. Otherwise the scene path uses the
        // stored damage-source snapshot.
        if (m_pEntityData.CanUseLiveSkillDamage())
            return m_pEntityData.m_pSkill.DOSkillDamge(m_pDoSkillDamageParam, szTagList);

        return BattleCtrl.OnSceneEntityDamageTag(m_pDoSkillDamageParam.skillDamage, m_pEntityData.m_pOwnerData, szTagList, m_pEntityData.m_pDamageFromSnapshot);
    }

    //存在自动伤害
    protected long[] DoDamage(TargetableObj pTag, Vector3 pCenterPos, DamageCfgParam pDamageParam = null)
    {
        m_pDoSkillDamageParam.Clear();

        // A caller-supplied config replaces the entity's default one for this call only.
        if (pDamageParam != null)
        {
            m_pDoSkillDamageParam.skillDamage = pDamageParam;
        }
        else
            m_pDoSkillDamageParam.skillDamage = m_pEntityData.m_pSkillDamageParam;

        PrepareDamageParam(m_pDoSkillDamageParam.skillDamage, pCenterPos);
        m_pDoSkillDamageParam.sFrom = m_pEntityData.m_sDamageFrom;
        m_pDoSkillDamageParam.pDamageCenterPos = pCenterPos;

        if (m_pEntityData.m_pActionParam != null)
            m_pDoSkillDamageParam.pDamageNumParam = m_pEntityData.m_pActionParam.m_pOnceSkillDamageParam;

        m_pDoSkillDamageParam.nSkillActionID = m_pEntityData.m_pSkillActionCfg.m_Id;

        if (m_pEntityData.CanUseLiveSkillDamage())
            return m_pEntityData.m_pSkill.DOSkillDamge(m_pDoSkillDamageParam, pTag);

        // A null target passes null target data into the scene damage path.
        return BattleCtrl.OnSceneEntityDamageTag(m_pDoSkillDamageParam.skillDamage, m_pEntityData.m_pOwnerData, pTag?.m_TargetableObjectData, m_pEntityData.m_pDamageFromSnapshot);
    }

    private void PrepareDamageParam(DamageCfgParam damageParam, Vector3 centerPos)
    {
        if (damageParam == null)
            return;

        // The config object itself is changed. That is the entity's shared m_pSkillDamageParam
        // unless an override was passed. It receives the damage position, tag type 1 and the skill
        // id.
        damageParam.m_pDamagePos = centerPos;
        damageParam.nTagAttr_Type = 1;
        damageParam.nTagAttr_Value = m_pEntityData.m_nSkillID;
    }
    #endregion

    private uint m_nStartSoundID = 0;
}
