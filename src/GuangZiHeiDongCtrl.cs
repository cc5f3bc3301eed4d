/*
 * Pulls targets into a moving centre and then drops them to the ground, in two phases switched by
 * m_bTagDropToGround. While pulling, each LateUpdate queries the targets around the entity, buffs
 * and records each newly found one, and moves every queried target toward a point on its
 * first-seen bearing. ToEnd switches to dropping: it restores the parent, computes each recorded
 * target's ground position and collision box, and fires the damage action on every recorded
 * target. Dropping then moves the targets under accelerating fall and stops each one at the ground
 * or at an obstacle. It removes each stopped target's buff and ends the entity once none is still
 * falling.
 */
using System.Collections.Generic;
using System.Linq;
using TrueSync;
using UnityEngine;
using JalveDex;

public class GuangZiHeiDongCtrl : ObjectEntityCtrl
{
    /// <summary>
    /// Per-target state: the pull distance and bearing, then the box, destination, direction and
    /// distances used while dropping.
    /// </summary>
    private class DropData
    {
        public float    fXifuDis;
        public Vector3  vXifuForward;
        public Vector3  BoxOffSet;
        public Vector3  BoxSize;
        public Vector3  vDropPos;
        public Vector3  m_pDropForward;
        public Quaternion m_pDropQaForward;
        /// <summary>
        /// Distance fallen so far, compared against m_fDropMaxDis so the fall stops exactly at the
        /// destination.
        /// </summary>
        public float    m_fDropDis;
        public float    m_fDropMaxDis;
    }

    GuangZiHeiDongData                                              m_pData;
    SkillTagFrom                                                    m_pSkillTagFrom;
    SkillTagCenter                                                  m_pSkillTagCenter;
    Transform                                                       m_pParentTrans;
    /// <summary>
    /// Every target captured during the pull. Dropping removes entries as they land, and ToEnd
    /// copies the keys for the damage action.
    /// </summary>
    Dictionary<TargetableObj, DropData>                             m_szTag;
    float                                                           m_fStartDropTime;
    int                                                             m_nTagCount;
    SActionParam                                                    m_pActionParam;
    bool                                                            m_bTagDropToGround;

    List<TSHit>     tSHits;
    TargetableObj collideObj;

    public override void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        base.Init(pObject, pData);
        // The parent is remembered so that ToEnd can reattach the entity to it.
        m_pParentTrans = transform.parent;
    }
    public override void Start()
    {
        base.Start();
        m_pData            = m_pEntityData as GuangZiHeiDongData;
        m_bTagDropToGround = false;
        m_pSkillTagFrom    = new SkillTagFrom();
        m_pData.ApplySourceSnapshotTo(m_pSkillTagFrom);
        m_pSkillTagCenter  = new SkillTagCenter().SetData(m_pData.m_pPosition);
        m_szTag            = new Dictionary<TargetableObj, DropData>();
        m_pActionParam     = new SActionParam(ActionParamFromType.none).SetPos(m_pData.m_pPosition);
        // The damage action gets its own parameter object, placed at the start point but sharing
        // the data's once-damage parameters.
        m_pActionParam.m_pOnceSkillDamageParam = m_pData.m_pActionParam.m_pOnceSkillDamageParam;
    }
    
    public void LateUpdate()
    {
        m_pData.m_pPosition = transform.position;
        if (!m_bTagDropToGround)
        {
            XiFu();
        }
        else
        {
            DropToGround();
        }
    }
    void XiFu()
    {
        m_pSkillTagCenter.SetData(m_pData.m_pPosition);
        List<TargetableObj> tagList1        = m_gamePlay.m_skillTargetMgr.GetTag(m_pSkillTagFrom, m_pData.m_nTriggerTagID, m_pSkillTagCenter);
        
        Vector3 objectPos,finalPos;
        float   disFromCenter;
        // Per-frame pull step; for example, a speed of 10 at 0.02 s per frame moves a target 0.2
        // units.
        float   deltaMoveDis = m_pData.m_nXiFuSpeed * Time.deltaTime;
        m_nTagCount = tagList1.Count;
        for (int i = m_nTagCount - 1; i >= 0; i--)
        {
            objectPos = tagList1[i].GetTSPos();
            disFromCenter =  Vector3.Distance(m_pData.m_pPosition, tagList1[i].GetTSPos());
            // Only the first sighting adds the buff and fixes the bearing and held distance, so a
            // target already closer than m_nXiFuMinDis keeps its distance instead of being pushed
            // out.
            if (!m_szTag.Keys.Contains(tagList1[i]))
            {
                m_pData.AddBuffBySnapshot(m_pData.m_szTagBuff,tagList1[i].m_TargetableObjectData,null);
                m_szTag.Add(tagList1[i],new DropData());
                m_szTag[tagList1[i]].vXifuForward = (objectPos - m_pData.m_pPosition).normalized;
                m_szTag[tagList1[i]].fXifuDis     = Mathf.Min(disFromCenter,m_pData.m_nXiFuMinDis);
            }
            // The target point follows the centre as the entity moves but stays on the captured
            // bearing.
            finalPos = m_pData.m_pPosition + m_szTag[tagList1[i]].fXifuDis * m_szTag[tagList1[i]].vXifuForward;
            disFromCenter = Vector3.Distance(objectPos, finalPos);
            if (disFromCenter > 0)
            {
                // A target within one step snaps onto the point and never overshoots: 0.15 away
                // with a 0.2 step lands exactly on it.
                if (disFromCenter - deltaMoveDis < 0)
                {
                    tagList1[i].transform.position = finalPos;
                }
                else
                {
                    tagList1[i].transform.position += deltaMoveDis * (finalPos - objectPos).normalized;
                } 
            }
        }
    }

    /// <summary>
    /// Runs once from ToEnd over every captured target; when no ground position is found, the
    /// destination is the current position, which gives a zero drop distance.
    /// </summary>
    void StartDropToGround()
    {
        m_fStartDropTime    = m_gamePlay.m_time;
        m_nTagCount         = m_szTag.Count;
        KeyValuePair<TargetableObj, DropData>  pair;
        for (int i = 0; i < m_nTagCount; i++)
        {
            pair = m_szTag.ElementAt(i);
            if (!PosHelper.TryGetActorGroundPos(pair.Key, out pair.Value.vDropPos))
            {
                pair.Value.vDropPos = pair.Key.GetTSPos();
            }
            if (pair.Key.m_nLifeType == (int)EntityLifeType.E_Live)
            {
                // Live entities get a box from their capsule at half its radius and height; all
                // others use a fixed box one unit above their origin.
                CapsuleCollider capsule = pair.Key.transform.GetComponentInChildren<CapsuleCollider>();
                pair.Value.BoxOffSet    = capsule.center;
                pair.Value.BoxSize      = new Vector3(capsule.radius * 0.5f, capsule.height * 0.5f, capsule.radius * 0.5f);
            }
            else
            {
                pair.Value.BoxOffSet    = new Vector3(0f, 1f, 0);
                pair.Value.BoxSize      = new Vector3(0.3f, 1f, 0.6f); 
            }
            pair.Value.m_pDropForward    = (pair.Value.vDropPos - pair.Key.GetTSPos()).normalized;
            pair.Value.m_pDropQaForward = Quaternion.LookRotation(pair.Value.m_pDropForward);
            pair.Value.m_fDropMaxDis    = Vector3.Distance(pair.Value.vDropPos,pair.Key.GetTSPos());
        }
    }

    void DropToGround()
    {
        float   deltaMoveDis;
        float   dropTime    = m_gamePlay.m_time - m_fStartDropTime;
        // Fall distance grows with the square of the time since the drop began, so this frame's
        // step is a difference of squares; with speed 1, 0.5 s elapsed and a 0.1 s frame, it is
        // 9.8 × (0.25 − 0.16) ≈ 0.88.
        float   frameDropDis = m_pData.m_nDropSpeed * 9.8f * (dropTime * dropTime - (dropTime - Time.deltaTime) * (dropTime - Time.deltaTime));
        m_nTagCount         = m_szTag.Count;
        bool                isHitObstacle = false;
        int                 moveEnd       = 0;
        KeyValuePair<TargetableObj, DropData> pair;
        // Iterates backwards because the current entry may be removed at the end of its iteration.
        for (int i = m_nTagCount - 1; i >= 0; i--)
        {
            pair = m_szTag.ElementAt(i);
            // Dead targets are left in place and not counted as moving, so they cannot keep the
            // entity alive.
            if (Fun.IsDeath(pair.Key))
            {
                continue;
            }
            deltaMoveDis  = frameDropDis;
            isHitObstacle = false;
            int tagCount;
            tSHits = m_gamePlay.m_tsRayCast.BoxcastNonAlloc(PhysicsSceneExtensions.GetPhysicsScene(gameObject.scene), pair.Value.BoxOffSet + pair.Key.transform.position, pair.Value.BoxSize, 
                                                            pair.Value.m_pDropForward, pair.Value.m_pDropQaForward, deltaMoveDis, GameLayer.mMovePhysicsLayer,out tagCount);
            for (int j = 0; j < tagCount; j++)
            {
                collideObj = tSHits[j].m_pTargetableObj;
                if (collideObj == null || collideObj == pair.Key)
                {
                    continue;
                }

                if (Fun.IsDestroy(collideObj))
                {
                    continue;
                }

                if (collideObj.m_TargetableObjectData.m_nFightState != FightState.eAlive)
                {
                    continue;
                }

                // Only colliders for which Force.GetForce returns false block the fall, and the
                // nearest such hit shortens the step to its distance.
                if (!Force.GetForce(collideObj.GetForceType(), pair.Key.GetForceType()))
                {
                    if (deltaMoveDis > tSHits[j].m_nDistance)
                    {
                        deltaMoveDis    = tSHits[j].m_nDistance;
                        isHitObstacle   = true;
                    }
                }
            }
            pair.Value.m_fDropDis += deltaMoveDis;
            // Overshoot is cut off: with 2.8 of 3.0 already fallen and a 0.5 step, the total of
            // 3.3 trims the step to 0.2.
            if (pair.Value.m_fDropDis >= pair.Value.m_fDropMaxDis)
            {
                isHitObstacle = true;
                deltaMoveDis -= (pair.Value.m_fDropDis - pair.Value.m_fDropMaxDis);
            } 
            pair.Key.transform.position += deltaMoveDis * pair.Value.m_pDropForward;
            // A landed or blocked target loses the pull buff and leaves the dictionary, so it is
            // not moved again.
            if (isHitObstacle)
            {
                BuffMgr.Inst.DelBuff(m_pData.m_szTagBuff,pair.Key.m_TargetableObjectData);
                m_szTag.Remove(pair.Key);
            }
            else
            {
                moveEnd++;
            }
        }

        // Runs once every remaining target has landed or is dead, including when no target was
        // captured.
        if (moveEnd == 0)
        {
            OnDropToGroundEnd();
        }
    }

    public override void ToEnd()
    {
        transform.SetParent(m_pParentTrans);
        StartDropToGround();
        m_bTagDropToGround          = true;
        // The key list is copied before any target lands, so the damage action covers every
        // captured target.
        m_pActionParam.m_szTagObj   = m_szTag.Keys.ToList();
        if (m_pData.m_pSkill != null)
        {
            m_pData.m_pSkill.DoAction(m_pData.m_nDamageAction, null, null, m_pActionParam);
        }
        else
        {
            Debug.LogError($"[GuangZiHeiDongCtrl] damage action skipped, skill null. entityId={m_pData.Id}, skillId={m_pData.m_nSkillID}, actionId={m_pData.m_pSkillActionCfg?.m_nID ?? 0}, damageAction={m_pData.m_nDamageAction}");
        }
    }

    void OnDropToGroundEnd()
    {
        // The pending end timer is cancelled before ShowEnd so the scheduled end does not fire
        // afterwards.
        Fun.GetGamePlay(this.gameObject).m_timer.Cancel(ref m_pWaitEnd);
        ShowEnd();
    }
}
