/*
 * Drives a hook that flies out from the entity, sweeps a box each physics step for the first hit,
 * then travels back, dragging what it caught. m_nMoveState moves from 1 (outward) to 2 (returning)
 * to 3 (finished), and each step forward goes through OnMoveOver. On a hit, OnHitObj records
 * pHitTarget and asks an AI monster's move-control manager for a token. It then applies the tag
 * buff and damage, and UpdateGouPos carries the target along with the hook tip. The token is given
 * back in EndOK, which the second OnMoveOver call reaches.
 */
using UnityEngine;
using System.Collections.Generic;
using TrueSync;
using Battle;
using JalveDex;

public class LianGouCtrl : ObjectEntityCtrl
{
    LianGouData m_pData;

    protected LayerMask m_nDamageLayer;

    ActionLianGouNetEntity m_pNetEntity;
    Vector3 velocity;
    Vector3 vTargetPos;
    public bool isAddEffect = false;

    /// <summary>
    /// The hook tip position is kept in the network entity: writes go through NetworkgouPos and
    /// reads come from gouPos, so this class holds no separate copy.
    /// </summary>
    Vector3 gouPos
    {
        set { m_pNetEntity.NetworkgouPos = value; }
        get { return m_pNetEntity.gouPos; }
    }
    /// <summary>
    /// 1 means flying out, 2 means returning, 3 means finished. OnMove does nothing once the state
    /// is 3.
    /// </summary>
    int m_nMoveState = 1;

    public override void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        base.Init(pObject, pData);
        m_pData = pData as LianGouData;
        m_pNetEntity = GetComponent<ActionLianGouNetEntity>();
    }

    public override void Start()
    {
        base.Start();

        // This must run after Init, which sets m_pData. The owner is used both for the damage
        // layer and, in OnMove, to skip self-hits.
        pOwner = m_pData.m_pOwnerData.m_pTargetableObj;
        m_nDamageLayer = SkillProjectileHelp.GetDamageLayer(pOwner);

        OnMoveStart();
    }

    void OnMoveStart()
    {
        m_fMaxDis = m_pData.m_fMaxDis;
        m_nMoveState = 1;
        vStartPos = transform.position;
        gouPos = vStartPos;
        velocity = GetMoveToDir();
        m_pNetEntity.OnMoveStart(vTargetPos);
    }

    /// <summary>
    /// The direction is chosen in priority order: a received position (raised by fOffSetY, 1.5),
    /// then the shoot point of the first skill target, then the owner's forward. Only the first two
    /// branches set vTargetPos.
    /// </summary>
    Vector3 GetMoveToDir()
    {
        if (m_pData.m_pSkillAction != null && m_pData.m_pSkillAction.m_sReceiveParam != null && m_pData.m_pSkillAction.m_sReceiveParam.m_bHasPos)
        {
            vTargetPos = m_pData.m_pSkillAction.m_sReceiveParam.Pos;
            vTargetPos.y += fOffSetY;
            return (vTargetPos - vStartPos).normalized;
        }
        else if (m_pData.m_pSkill.m_szDoTargetList != null && m_pData.m_pSkill.m_szDoTargetList.Count > 0)
        {
            vTargetPos = m_pData.m_pSkill.m_szDoTargetList[0].OnGetPlaceShoot().position;
            return (vTargetPos - vStartPos).normalized;
        }
        else
            return m_pData.m_pOwnerData.m_pTargetableObj.transform.forward;
    }

    void FixedUpdate()
    {
        OnMove();
    }

    void OnMove()
    {
        if (m_nMoveState == 3)
            return;

        // Distance covered this tick. For example, a speed of 20 with a 0.02 s fixed step moves
        // 0.4 units.
        fDisStep = Time.fixedDeltaTime * GetSpeed();

        vNextPos = velocity * fDisStep;

        if (m_nMoveState == 1)
        {
            // Only the outward leg tests for hits. The box m_VBox is swept from the tip along
            // velocity for exactly this tick's distance, against the damage layers plus the walk
            // layer.
            List<TSHit> szTsHits = m_gamePlay.m_tsRayCast.BoxcastNonAlloc_HurtCheck(gameObject.scene.GetPhysicsScene(), gouPos, m_pData.m_VBox, velocity, Quaternion.LookRotation(velocity), fDisStep, m_nDamageLayer | GameLayer.WalkLayer, out int nHitNumber);
            if (nHitNumber > 0)
            {
                for (int i = 0; i < nHitNumber; i++)
                {
                    TSHit pTsHit = szTsHits[i];
                    // The caster is skipped while alive, so the hook cannot catch its own owner.
                    if (!pOwner.IsDeath() && pTsHit.m_pTargetableObj == pOwner)
                        continue;

                    endPoint = pTsHit.m_HitPoint;

                    // A hit with zero distance and a zero point is treated as no contact, and the
                    // next hit is tried.
                    if (pTsHit.hit.distance == 0f && endPoint == Vector3.zero)
                        continue;

                    endPoint = pTsHit.m_HitPoint;
                    m_TsHit = pTsHit.Clone();

                    // The order matters. OnHitObj sets pHitTarget and the token before
                    // UpdateGouPos moves the target to the hit point, and OnMoveOver then turns
                    // the hook around. Only the first valid hit is handled.
                    OnHitObj();
                    UpdateGouPos(endPoint);
                    OnMoveOver();
                    return;
                }
            }
        }

        endPoint = gouPos + vNextPos;

        if (m_nMoveState == 2)
        {
            // On the way back, the direction from the tip to the start matches velocity until the
            // tip passes the start, then flips to about 180°. Above 150°, the tip has overshot, so
            // it snaps to vStartPos and finishes.
            float fAngle = (vStartPos - endPoint).normalized.Angle2(velocity);
            if (fAngle > 150)
            {
                UpdateGouPos(vStartPos, true);
                OnMoveOver();
                return;
            }
        }

        UpdateGouPos(endPoint);

        // Accumulated distance ends only the outward leg. The return leg ends only through the
        // angle test above.
        nAllDis += fDisStep;

        if (m_nMoveState == 1)
        {
            if (nAllDis >= m_fMaxDis)
            {
                OnMoveOver();
            }
        }
    }

    void OnMoveOver()
    {
        if (m_nMoveState == 1)
        {
            // The start point is re-read and velocity reversed, so the return heads back to the
            // entity. The distance resets, and the network entity gets the animation id and sound
            // list.
            vStartPos = transform.position;
            velocity *= -1;
            m_nMoveState = 2;
            nAllDis = 0;
            m_pNetEntity.OnMoveOver(m_pData.m_nAniID, m_pData.m_szSound);
        }
        else
        {
            m_nMoveState = 3;
            EndOK();
        }
    }

    float GetSpeed()
    {
        if (m_nMoveState == 1)
            return m_pData.m_fSpeed;
        else
            return m_pData.m_fBackSpeed;
    }

    /// <summary>
    /// The tip always moves. The target follows only if it is alive and, for an AI monster, only
    /// while a token is held.
    /// </summary>
    void UpdateGouPos(Vector3 vPos, bool isOver = false)
    {
        gouPos = vPos;
        if (pHitTarget.IsDeath())
            return;

        // The target is lowered by the 1.5 offset that was added to the aiming height.
        vPos.y -= fOffSetY;
        if (pHitTarget.m_nLifeType != 1)
        {
            // A monster with an AI tree is not moved without a granted move token, which leaves
            // another move owner in control.
            if (!m_gouToken.IsValid && pHitTarget is Monster && pHitTarget.AITree != null)
                return;

            Vector3 targetPos = vPos;
            if (isOver)
            {
                // On the final drop the position goes through the AI manager's navmesh sampling,
                // with arguments 2 and -1, before the target is placed.
                targetPos = GamePlay.GetOwner(pHitTarget.gameObject).m_aiManager
                    .GetSampleNavMeshPosition(vPos, 2, -1);
            }

            // Without an AI tree or lockstep agent, the transform is set directly. Otherwise the
            // agent is told the new position.
            if (pHitTarget.AITree == null)
            {
                pHitTarget.transform.position = targetPos;
            }
            else if (pHitTarget.AITree.LockStepAgent == null)
            {
                pHitTarget.transform.position = targetPos;
            }
            else
                pHitTarget.AITree.LockStepAgent.UpdateAgentPoss(targetPos);
        }
        else
        {
            ((Partner)pHitTarget).m_pCharacterDataMgr.SetAllPos(vPos);
        }
    }

    #region 碰撞判定

    TSHit m_TsHit = null;
    List<TargetableObj> szTargetList = new List<TargetableObj>();
    TargetableObj pOwner;

    float m_fMaxDis;
    Vector3 vStartPos;
    /// <summary>
    /// Distance travelled on the current leg, compared to m_fMaxDis only while flying out.
    /// </summary>
    float nAllDis;
    float fDisStep;
    Vector3 vNextPos;
    Vector3 endPoint;
    float fOffSetY = 1.5f;
    /// <summary>
    /// Stays invalid unless a move-control manager grants a token in OnHitObj.
    /// </summary>
    MoveControlToken m_gouToken = MoveControlToken.Invalid;

    List<TSHit> tsHits;

    TargetableObj pHitTarget;

    void OnHitObj()
    {
        if (m_TsHit == null)
            return;

        szTargetList.Clear();

        HurtCheck pHurtCheck = m_TsHit.m_pHurtCheck;

        if (pHurtCheck == null)
            return;

        pHitTarget = pHurtCheck.targetableObj;

        if (pHitTarget.IsDeath())
            return;

        // The token is reset before each attempt. Targets that are not AI monsters never hold one,
        // and UpdateGouPos moves them without it.
        m_gouToken = MoveControlToken.Invalid;
        if (pHitTarget is Monster pMonster && pMonster.AITree != null)
        {
            var request = new MoveControlRequest
            {
                owner = MoveOwner.External,
                ownerId = m_pData.Id,
                priority = MovePriority.Normal,
                policy = MoveControlPolicy.ExternalDisplacement,
                maxOwnerDurationMs = 30000,
                reason = $"LianGou skillId={m_pData.m_nSkillID}",
            };
            // If the request is refused, the token stays invalid, so UpdateGouPos leaves the
            // monster in place. The buff and damage below still apply.
            if (!pMonster.AITree.moveControlMgr.TryAcquire(in request, out m_gouToken))
            {
                Debug.LogWarning("[LianGouCtrl] Hook pull rejected by MoveControlManager. " +
                    $"skillId={m_pData.m_nSkillID}, targetId={pMonster.m_MonsterData.Id}. " +
                    $"Current owner=({pMonster.AITree.moveControlMgr.CurrentOwner}, {pMonster.AITree.moveControlMgr.CurrentPriority})");
            }
        }

        szTargetList.Add(pHitTarget);

        TargetableObj pParentObj = m_pData.m_pParentObjData.m_pTargetableObj;

        // The tag buff is added only when the parent entity is a Character, with the extra values
        // 3 and the skill id.
        if (pParentObj is Character pChar)
            pChar.m_buffMgr.AddBuff(m_pData.m_szTagBuff, pHitTarget.m_TargetableObjectData,
                 m_pData.m_pOwnerData, new int[] { 3, m_pData.m_nSkillID }, null, false);

        // Damage is centred on gouPos. OnMove calls OnHitObj before UpdateGouPos, so this is still
        // the tip position from the start of the tick, not the hit point.
        DoDamage(szTargetList, gouPos);

        m_pNetEntity.OnHitObj(m_pData.m_szSound, m_pData.m_pSkill.m_pSkillData.m_nSkillId);
    }

    #endregion

    public override void EndOK()
    {
        // Move control is handed back to the monster before the base teardown runs.
        ReleaseGouToken();
        base.EndOK();
    }

    private void ReleaseGouToken()
    {
        // With no token or no caught target there is nothing to release. Clearing the token
        // afterwards makes a second call do nothing.
        if (!m_gouToken.IsValid || pHitTarget == null)
            return;

        if (pHitTarget is Monster pMonster && pMonster.AITree != null)
        {
            pMonster.AITree.moveControlMgr.Release(m_gouToken, "liangou end");
        }
        m_gouToken = MoveControlToken.Invalid;
    }
}
