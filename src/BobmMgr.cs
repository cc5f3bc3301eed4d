/*
 * Turns a configured bomb ID into one or more explosions. OnShow looks up the bomb config and
 * wraps it, with owner, position and parameters, in a BobmData. It then starts ExecuteBomb without
 * awaiting it, which detonates that data as often as the owner's attributes dictate, either at
 * once or on a timer. Bomb sizes the radius, gathers and filters targets with a sphere query,
 * applies area damage in lock-id order and then checks attached bombs. Every detonation reuses one
 * set of collider and target buffers held by the manager.
 */
using System;
using System.Collections.Generic;
using GHGameKit;
using TrueSync;
using UnityEngine;
using JalveDex;
using Cysharp.Threading.Tasks;

public class BobmMgr
{
    private readonly GamePlay gamePlay;

    /// <summary>
    /// Mask of the named layers, built once here and used for the main blast query.
    /// </summary>
    private readonly int allUsedLayersMask;

    public BobmMgr(GamePlay gamePlay)
    {
        this.gamePlay = gamePlay;
        this.allUsedLayersMask = CalculateAllUsedLayersMask();
    }

    /// <summary>
    /// Sets a bit for each layer index 0–31 that has a name, since unnamed layers return an empty
    /// name. For example, if only layers 0 and 8 are named, the mask is 257. It runs only in the
    /// constructor, so layers named later are not queried.
    /// </summary>
    private static int CalculateAllUsedLayersMask()
    {
        int mask = 0;
        for (int i = 0; i < 32; i++)
        {
            if (!String.IsNullOrEmpty(LayerMask.LayerToName(i)))
                mask |= (1 << i);
        }
        return mask;
    }

    #region life time

    public void OnShow(int nBobmID, TargetableObj pOwner, Vector3 szPos, BobmParam bobmParam, SkillBombBackFunc func = null)
    {
        this.OnShow(nBobmID, pOwner, szPos, null, bobmParam, func);
    }

    public void OnShow(int nBobmID, TargetableObj pOwner, Vector3 szPos, DamageCfgParam pSkillDamage,
        BobmParam bobmParam, SkillBombBackFunc func = null)
    {
        this.OnShow(nBobmID, pOwner, szPos, pSkillDamage, func, bobmParam);
    }

    /// <summary>
    /// Does the work for both overloads above. It returns null with no explosion when the ID has no
    /// config or the parameters are null, and only the second case logs. Detonation starts
    /// fire-and-forget, so the BobmData comes back before any delayed or repeated blast has
    /// happened.
    /// </summary>
    public BobmData OnShow(int nBobmID, TargetableObj pOwner, Vector3 szPos, DamageCfgParam pSkillDamage,
        SkillBombBackFunc func, BobmParam bobmParam)
    {
        DRCPNBomb pBomb;
        DRCPNBomb.m_szDict.TryGetValue(nBobmID, out pBomb);

        if (pBomb == null) return null;

        if (bobmParam == null)
        {
            Debug.LogError(string.Format("爆炸参数为空, BombID={0}, 请检查创建爆炸的配置", nBobmID));
            return null;
        }

        var bobmData = new BobmData(nBobmID, pOwner, szPos, pSkillDamage, func, bobmParam)
        {
            dRCPNExplodeData = pBomb
        };

        bobmData.m_directHit = bobmParam.m_directHit;
        if (bobmParam.projectileInfo != null)
        {
            // The projectile's source ID is copied here, and Bomb later uses it to read the
            // owner's DamageAddRadius attribute.
            bobmData.sourceUniqueID = bobmParam.projectileInfo.sourceUniqueID;
        }

        ExecuteBomb(pOwner, bobmData).Forget();
        return bobmData;
    }

    private async UniTask ExecuteBomb(TargetableObj pOwner, BobmData bobmData)
    {
        int bombCnt = (int)pOwner.m_TargetableObjectData.m_pAttr
            .GetTempAttrValue((int)EAttributeTempList.ExtraSkillCntRaw, 1);
        int bombInterval = (int)pOwner.m_TargetableObjectData.m_pAttr
            .GetTempAttrValue((int)EAttributeTempList.ExtraSkillCntInterval, 1);

        // Both values come from the owner's temporary attributes, truncated to int. A value of 0
        // is raised to 1, so a zero count still gives one blast and a zero interval a 1 ms wait; a
        // negative count skips the loop.
        if (bombCnt == 0)
        {
            bombCnt = 1;
        }

        if (bombInterval == 0)
        {
            bombInterval = 1;
        }

        for (int i = 0; i < bombCnt; i++)
        {
            // Each pass detonates the same BobmData object, so later blasts overwrite the radius
            // and hit count stored by earlier ones. The wait also follows the final blast.
            OnShow(pOwner, bobmData);

            await pOwner.m_GamePlay.m_timer.WaitMilSec(bombInterval);
        }
    }

    /// <summary>
    /// 开始计算引爆
    /// 根据配置的等待时间,确定,延迟引爆时间
    /// 如果等待时间为 0 , 立即引爆
    /// </summary>
    /// <param name="pOwner"></param>
    /// <param name="m_pBobmData"></param>
    private void OnShow(TargetableObj pOwner, BobmData m_pBobmData)
    {
        if (m_pBobmData == null)
        {
            GHLog.Error("BobmData data is invalid.");
            return;
        }
        if (m_pBobmData.dRCPNExplodeData == null)
        {
            return;
        }

        long hTimerHandle = 0;//定时器句柄
        // A wait of 0 detonates synchronously. Any other value schedules Bomb on the game timer
        // after that many milliseconds, with owner and data captured in the callback.
        if (m_pBobmData.dRCPNExplodeData.m_nWait == 0)
        {
            //立即爆炸
            Bomb(pOwner, m_pBobmData);
        }
        else
        {
            pOwner.m_GamePlay.m_timer.Cancel(hTimerHandle);
            hTimerHandle = pOwner.m_GamePlay.m_timer.DelayMilliseconds(m_pBobmData.dRCPNExplodeData.m_nWait, () =>
            {
                Bomb(pOwner, m_pBobmData);
            });
        }
    }
    
    #endregion


    /// <summary>
    /// 完成引爆
    /// </summary>
    private void Bomb(TargetableObj pOwner, BobmData m_pBobmData)
    {
        // These buffers are shared by every detonation of this manager, so they are cleared first
        // to keep the previous blast's targets out.
        attackTargets.Clear();
        attackTargetInstanceIds.Clear();
        float nDamageScope = m_pBobmData.dRCPNExplodeData.m_nDamageScope;
        float nRadius = nDamageScope;

        if (m_pBobmData.m_pOwnerData != null)
        {
            // DamageAddRadius is read as hundredths of a unit. With a damage scope of 5 and an
            // attribute of 150 the radius becomes 6.5, and a range modifier of 2 then makes it 13.
            int lDamageAddRadiusScale = (int)(m_pBobmData.m_pOwnerData.GetAttrValue((int)EAttribute.DamageAddRadius, m_pBobmData.sourceUniqueID));
            nRadius += ((float)lDamageAddRadiusScale) / 100.0f; //-- 伤害计算  伤害加成圆圈增加
        }

        if (m_pBobmData.m_pBobmParam != null)
        {
            // A modifier of 0 or below leaves the radius unchanged.
            if (m_pBobmData.m_pBobmParam.m_fRangeModifier > 0)
                nRadius *= m_pBobmData.m_pBobmParam.m_fRangeModifier;
        }

        if (m_pBobmData.m_pOwnerData != null)
        {
            if (m_pBobmData.m_pOwnerData != null)
                SynEventHandler.ExecuteEvent(m_pBobmData.m_pOwnerData, "BOMB_RANGE", OnlyForExecuteEvent: false);
        }

        // The final radius is stored between the two BOMB_RANGE event calls, and the network show,
        // both sphere queries and the hit filtering read it from BobmData.
        m_pBobmData.m_nJuli = nRadius;

        if (m_pBobmData.m_pOwnerData != null)
        {
            SynEventHandler.ExecuteEvent(m_pBobmData.m_pOwnerData, "BOMB_RANGE", OnlyForExecuteEvent: true);
        }

        // A dead owner stops the blast here, after the radius is stored but before anything is
        // shown or damaged.
        if (Fun.IsDeath(m_pBobmData.m_pOwnerObj))
        {
            return;
        }
        Character pChar = pOwner as Character;
        // Only Character owners send the explosion over the network; other owner types log an
        // error but still go on to hit targets.
        if (pChar != null)
        {
            NetworkPos networkPos = new NetworkPos(m_pBobmData.m_v3);

            pChar.skillControllerNetwork.OnBombShow(m_pBobmData.dRCPNExplodeData.Id, networkPos, m_pBobmData.m_nJuli);//炸弹
        }
        else
        {
            GHLog.Error("无效的所有者类型,必须是Character类型");
        }

        float nRadiusCalc = m_pBobmData.m_nJuli;

        Vector3 shootCenter = m_pBobmData.m_v3;
        PhysicsScene physicsScene = pOwner.gameObject.scene.GetPhysicsScene();
        // The query writes into the 20-slot shared buffer, so at most 20 colliders count per blast
        // and any beyond that are dropped. Everything below, including attached bombs and the
        // BLAST event, runs only when at least one collider is found.
        int numColliders = physicsScene.OverlapSphere(shootCenter, nRadiusCalc, colliders, allUsedLayersMask, QueryTriggerInteraction.UseGlobal);
        //场景爆炸检测
        if (numColliders > 0)  //结果集大于 0 
        {
            for (int i = 0; i < numColliders; i++)
            {
                Collider hitCollider = colliders[i];
                if (hitCollider == null)
                    continue;

                HurtCheck damageTarget = hitCollider.GetComponent<HurtCheck>();
                // To be hit, a target must have a HurtCheck with a damage part other than None. It
                // must also be alive, damageable and not in the invulnerable state, must not hold
                // the configured immunity buff, and must pass the force check.
                if (damageTarget == null || damageTarget.damagePart == DamagePart.None)
                    continue;

                TargetableObj tobj = Fun.GetTargetableObj(hitCollider.gameObject);
                if (Fun.IsDeath(tobj))
                {
                    continue;
                }

                if (!tobj.CanBeDamged)
                {
                    continue;
                }

                if (tobj.m_nState == ActorState.Dead)
                {
                    continue;
                }

                if (StateHelper.IsInState(tobj.m_TargetableObjectData, 12) == 1)//无敌状态检测
                    continue;

                // An m_nImmuno of 0 or below turns off the buff-based exclusion.
                if (m_pBobmData.dRCPNExplodeData.m_nImmuno > 0)
                {
                    //排除带有无敌buff的目标
                    if (BuffMgr.Inst.GetBuffController(tobj.m_TargetableObjectData).GetBuffsByID(m_pBobmData.dRCPNExplodeData.m_nImmuno).Count > 0)
                        continue;
                }

                if (Force.GetForce(m_pBobmData.Forcetype, tobj.GetForceType()))
                {
                    continue;
                }

                var instanceId = tobj.GetInstanceID();
                // An object with several colliders in range is hit once, because its instance ID
                // is accepted only the first time.
                if(!attackTargetInstanceIds.Add(instanceId)){ // HashSet contains the instanceId ,didn't added
                    continue;
                }
                attackTargets.Add(tobj);
            }

           
            // Sorting by lock ID applies damage in a fixed order rather than the order in which
            // the physics query returned colliders.
            attackTargets.Sort((a, b) => a.m_TargetableObjectData.m_nLockId.CompareTo(b.m_TargetableObjectData.m_nLockId));
            // A missing BobmParam is only logged, and damage still goes ahead.
            if (m_pBobmData.m_pBobmParam == null)
            {
                Debug.LogError(
                    string.Format("爆炸伤害异常 ======= BobmParam=null={0}",
                        m_pBobmData.dRCPNExplodeData.m_nBobmID));
            }
            
            if (m_pBobmData.m_pOwnerData != null)
                SynEventHandler.ExecuteEvent(m_pBobmData.m_pOwnerData, "BOMB_COUNT", OnlyForExecuteEvent: false);
            // The hit count is the number of distinct targets that passed filtering, set between
            // the two BOMB_COUNT calls and before any damage is dealt.
            m_pBobmData.m_pnBombCount = attackTargets.Count;
            
            if (m_pBobmData.m_pOwnerData != null)
                SynEventHandler.ExecuteEvent(m_pBobmData.m_pOwnerData, "BOMB_COUNT", OnlyForExecuteEvent: true);

            for (int i = 0; i < attackTargets.Count; i++)
            {
                BattleCtrl.OnAoeBulletAttAck(m_pBobmData.m_pOwnerObj, attackTargets[i], m_pBobmData);
            }

            NianNianDan(m_pBobmData);

            var anyparm = new FightEventParamObj(m_pBobmData.m_pOwnerData);
            anyparm.m_bHasOtherParm = true;
            anyparm.m_pOtherParm = m_pBobmData.m_v3;//作为范围伤害结算参数
            // The blast position travels with the BLAST event as its extra parameter.
            SynEventHandler.ExecuteEvent(m_pBobmData.m_pOwnerData, "BLAST", 48, anyparm);//爆炸事件通知
        }
    }

    /// <summary>
    /// 检测附着炮弹 ， 附着炮弹的 AttachBomb脚本挂在炸弹本身上
    /// </summary>
    /// <param name="m_pBobmData"></param>
    private void NianNianDan(BobmData m_pBobmData)
    {
        // Searches only the layer in this mask, with the blast's centre and radius. It reuses the
        // shared collider buffer, overwriting the scene results, which by now are already copied
        // into attackTargets.
        LayerMask curLayerMask = 1 << 30;
        //根据 radius

        PhysicsScene physicsScene = m_pBobmData.m_pOwnerObj.gameObject.scene.GetPhysicsScene();
        int numColliders = physicsScene.OverlapSphere(m_pBobmData.m_v3, m_pBobmData.m_nJuli, colliders, curLayerMask, QueryTriggerInteraction.UseGlobal);
        attachBombs.Clear();
        for (int i = 0; i < numColliders; i++)
        {
            Collider hitCollider = colliders[i];
            if (hitCollider == null) continue;
            AttachBomb pHitObj = hitCollider.GetComponent<AttachBomb>();
            if (pHitObj == null) continue;
            if (pHitObj.m_IsDeath) continue;
            attachBombs.Add(pHitObj);
        }
        // Every attached bomb found and not flagged dead is handed over in one list, which may be
        // empty.
        gamePlay.m_npcManager.OnBombAttachBomb(attachBombs);
    }
    /// <summary>
    /// Fixed-size buffer shared by both sphere queries; its length caps how many colliders each
    /// query reports.
    /// </summary>
    private readonly Collider[] colliders = new Collider[20];
    private readonly List<TargetableObj> attackTargets = new List<TargetableObj>(20);
    /// <summary>
    /// Used only to reject repeated objects while attackTargets is filled during one blast.
    /// </summary>
    private readonly HashSet<int> attackTargetInstanceIds = new HashSet<int>();
    private readonly List<AttachBomb> attachBombs = new List<AttachBomb>(20);
}

/// <summary>
/// Per-explosion options: BobmMgr reads the range modifier and the direct-hit flag, and the
/// projectile or skill info records where the explosion came from.
/// </summary>
public class BobmParam
{
    public bool m_bCanHeadshots = false;
    public int m_nHitRatio = 10000;
    public int m_nHurtAdd = 0;
    public float m_fRangeModifier;
    public int m_nTagAttr_Type;
    public int m_nTagAttr_Value;
    public bool m_directHit = false;
    public ProjectileInfo projectileInfo;
    public CPSkillInfo skillInfo;
    public int sourceUniqueId = 0;
    public DamageFromType sourceDamageType = DamageFromType.None;

    /// <summary>
    /// Returns the first source found: a non-zero explicit ID, then the projectile's, then the
    /// skill's, otherwise 0. For example, with no explicit ID and both infos set, the projectile's
    /// ID wins.
    /// </summary>
    public int GetSourceUniqueId()
    {
        if (sourceUniqueId != 0)
        {
            return sourceUniqueId;
        }
        else if (projectileInfo != null)
        {
            return projectileInfo.sourceUniqueID;
        }
        else if (skillInfo != null)
        {
            return skillInfo.sourceUniqueID;
        }

        return 0;
    }

    /// <summary>
    /// Follows the same order as GetSourceUniqueId, except that an inferred source becomes Bullet
    /// for a projectile and Skill for a skill.
    /// </summary>
    public DamageFromType GetSourceDamageType()
    {
        if (sourceDamageType != DamageFromType.None)
        {
            return sourceDamageType;
        }
        else if (projectileInfo != null)
        {
            return DamageFromType.Bullet;
        }
        else if (skillInfo != null)
        {
            return DamageFromType.Skill;
        }

        return DamageFromType.None;
    }
}
