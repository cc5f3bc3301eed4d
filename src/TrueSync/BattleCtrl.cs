using System.Collections.Generic;
using GHGameKit;
using JalveDex;
using UnityEngine;

namespace TrueSync
{
    /// <summary>
    /// Hits become damage: the attacker's attack (EAttribute.AttackPower, or the hit's own value) with its damage
    /// bonus against the target's damage reduction, the part hit, a crit roll, the target's immunities, then armor
    /// before HP. All rates are ten-thousandths (the FightAttrIndex attributes). At zero HP the target falls: it revives when a
    /// ReviveBuff has a revive left, else it dies.
    /// </summary>
    public static class BattleCtrl
    {
        public const int HEAD_RATE = 15000;
        public const int WEAK_RATE = 20000;
        public const int CRIT_BASE_RATE = 15000;

        /// <summary>Crit rolls; deterministic so that a room replays alike.</summary>
        public static System.Random m_pRandom = new System.Random(20260101);

        public static bool checkIfDead(TargetableObj pObj)
        {
            if (pObj == null) return true;
            var pData = pObj.m_TargetableObjectData;
            return checkIfDead(pData);
        }

        public static bool checkIfDead(TargetableObjectData pData)
        {
            return pData == null || pData.m_pAttr == null || pData.m_nFightState != FightState.Normal || pData.m_pAttr.m_nHp <= 0;
        }

        /// <summary>A bomb's blast hits one target: the bomb's damage (or the owner's attack) at its hit ratio.</summary>
        public static DamageInfo_C OnAoeBulletAttAck(TargetableObj pAttacker, TargetableObj pTarget, BobmData pBomb)
        {
            if (pTarget == null || pBomb == null) return null;
            var pParam = pBomb.m_pBobmParam;
            var pCfg = pBomb.m_pSkillDamage;
            int nRate = pParam != null ? pParam.m_nHitRatio : BattleDefine.R_10000;
            int nHurtAdd = pParam != null ? pParam.m_nHurtAdd : 0;
            var pFromData = pAttacker != null ? pAttacker.m_TargetableObjectData : pBomb.m_pOwnerData;
            return OnDamage(pFromData, pTarget.m_TargetableObjectData, pCfg, pBomb, DamagePart.Body, pBomb.m_v3, nRate, nHurtAdd);
        }

        /// <summary>
        /// A weapon's bullet hits: the bullet's attack (its ammo attributes, else the shooter's), on the part it hit;
        /// a shot whose temporary state says crit always crits.
        /// </summary>
        public static DamageInfo_C OnBulletAttAck(TargetableObj pAttacker, TargetableObj pTarget, ProjectileInfo pInfo, BulletAttr pAttr)
        {
            if (pTarget == null || pInfo == null) return null;
            var pCfg = new DamageCfgParam { m_nDamageType = DamageType.NORMAL, m_pDamagePos = pInfo.m_HitPoint };
            if (pAttr != null) pCfg.m_nValue = pAttr.GetAttrValue((int)EAttribute.AttackPower);
            bool bCrit = pInfo.m_TempAttrData != null && pInfo.m_TempAttrData.m_szState[TempAttrData.m_Index_BaoJi] > 0;
            var pFromData = pAttacker != null ? pAttacker.m_TargetableObjectData : null;
            return OnDamage(pFromData, pTarget.m_TargetableObjectData, pCfg, pInfo, pInfo.nBodyPart, pInfo.m_HitPoint, bForceCrit: bCrit);
        }

        /// <summary>A scene entity (damage field, hook...) hits each target; it returns the HP each lost.</summary>
        public static long[] OnSceneEntityDamageTag(DamageCfgParam pCfg, TargetableObjectData pOwner, List<TargetableObj> szTag, DamageFromData pFrom)
        {
            if (szTag == null) return new long[0];
            long[] szDamage = new long[szTag.Count];
            for (int i = 0; i < szTag.Count; i++)
            {
                szDamage[i] = OnSceneEntityDamageTag(pCfg, pOwner, szTag[i] != null ? szTag[i].m_TargetableObjectData : null, pFrom)[0];
            }
            return szDamage;
        }

        public static long[] OnSceneEntityDamageTag(DamageCfgParam pCfg, TargetableObjectData pOwner, TargetableObjectData pTag, DamageFromData pFrom)
        {
            if (pTag == null) return new long[] { 0 };
            Vector3 pos = pCfg != null ? pCfg.m_pDamagePos : Vector3.zero;
            var info = OnDamage(pOwner, pTag, pCfg, pFrom, DamagePart.Body, pos);
            return new long[] { info != null ? info.nSubHP : 0 };
        }

        /// <summary>
        /// One hit from pAttacker on pTarget. nRate scales the damage (hit ratio), nHurtAdd adds to the damage bonus.
        /// It returns what was sent to the clients, or null when the target could not be hit.
        /// </summary>
        public static DamageInfo_C OnDamage(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageCfgParam pCfg,
            DamageFromData pFrom, DamagePart part, Vector3 hitPoint, int nRate = BattleDefine.R_10000, int nHurtAdd = 0, bool bForceCrit = false)
        {
            if (checkIfDead(pTarget)) return null;
            if (part == DamagePart.None) return null;

            DamageInfo_C info = CalcDamage(pAttacker, pTarget, pCfg, pFrom, part, hitPoint, nRate, nHurtAdd, bForceCrit);
            ApplyDamage(pAttacker, pTarget, info);
            return info;
        }

        /// <summary>
        /// The formula, without touching the target: what the hit takes off armor and HP.
        /// </summary>
        public static DamageInfo_C CalcDamage(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageCfgParam pCfg,
            DamageFromData pFrom, DamagePart part, Vector3 hitPoint, int nRate = BattleDefine.R_10000, int nHurtAdd = 0, bool bForceCrit = false)
        {
            DamageType nType = pCfg != null ? pCfg.m_nDamageType : DamageType.NONE;
            var info = new DamageInfo_C
            {
                part = part,
                hitPoint = hitPoint,
                pFromData = pFrom,
                m_bIsReal = nType == DamageType.REAL,
                m_nShowHurtUI = pCfg != null ? pCfg.m_nShowHurtUI : 1,
                m_nDamageTextId = pCfg != null ? pCfg.m_nDamageTextId : 0,
                m_nHitCount = pCfg != null ? pCfg.m_nHitCount : 0,
                m_pDamageCenterPos = pCfg != null ? pCfg.m_pDamagePos : hitPoint,
                hurtDataForShow = new HurtDataForShow { m_nAttackType = nType },
            };
            if (pFrom != null)
            {
                if (pFrom.m_nDamageType == DamageFromType.Bullet) info.hurtDataForShow.m_nBulletID = pFrom.m_nID;
                if (pFrom.m_nDamageType == DamageFromType.Buff) info.hurtDataForShow.m_nBuffID = pFrom.m_nID;
            }

            // Immunities: invincible targets, resisted kinds, hits the target may still ignore, far attackers.
            if (StateHelper.IsInState(pTarget, StateType.Invincible) == 1)
            {
                info.damageShowType = DamageShowType.Invincible;
                info.hurtDataForShow.m_bIsInvincible = true;
                return info;
            }
            if (nType != DamageType.NONE && StateHelper.GetValue(pTarget, StateType.ImmuneAttr) is ListIntStateValue immune
                && immune.value != null && immune.value.Contains((int)nType))
            {
                info.damageShowType = DamageShowType.Resist;
                return info;
            }
            if (StateHelper.GetValue(pTarget, StateType.IgnoreDamageNum) is IntStateValue ignoreNum && ignoreNum.value > 0)
            {
                ignoreNum.value--;
                info.damageShowType = DamageShowType.Miss;
                info.hurtDataForShow.m_bIsMiss = true;
                return info;
            }
            if (pAttacker != null && pAttacker.m_pTargetableObj != null && pTarget.m_pTargetableObj != null
                && StateHelper.GetValue(pTarget, StateType.IgnoreDamageRange) is IntStateValue ignoreRange
                && (pAttacker.m_pTargetableObj.transform.position - pTarget.m_pTargetableObj.transform.position).sqrMagnitude
                    > (ignoreRange.value / 100f) * (ignoreRange.value / 100f))
            {
                info.damageShowType = DamageShowType.Miss;
                info.hurtDataForShow.m_bIsMiss = true;
                return info;
            }

            // Base: the hit's own value, else the attacker's attack with its attack bonus.
            long nBase = pCfg != null && pCfg.m_nValue > 0 ? pCfg.m_nValue : 0;
            if (nBase == 0 && pAttacker != null)
            {
                long nAtk = pAttacker.GetAttrValue((int)EAttribute.AttackPower);
                nBase = nAtk * (BattleDefine.R_10000 + pAttacker.GetAttrValue(FightAttrIndex.BAT_IX_GUNATK_PER)) / BattleDefine.R_10000;
            }
            info.attack_value = (int)nBase;

            // Damage bonus against damage reduction, never below nothing.
            long nHurtRate = BattleDefine.R_10000 + nHurtAdd - pTarget.GetAttrValue(FightAttrIndex.BAT_IX_HURTING);
            if (pAttacker != null) nHurtRate += pAttacker.GetAttrValue(FightAttrIndex.BAT_IX_HURTADD);
            if (pFrom != null && pFrom.m_nDamageType == DamageFromType.Buff && pAttacker != null
                && StateHelper.GetValue(pAttacker, StateType.ExBuffHarm) is IntStateValue exHarm)
                nHurtRate += exHarm.value;
            if (nHurtRate < 0) nHurtRate = 0;

            // Part hit.
            long nPartRate = BattleDefine.R_10000;
            if (part == DamagePart.Head)
            {
                nPartRate = HEAD_RATE;
                info.hurtDataForShow.m_bHitHead = true;
                info.damageShowType = DamageShowType.HeadShot;
            }
            else if (part == DamagePart.WeakPlace)
            {
                nPartRate = WEAK_RATE;
                if (StateHelper.GetValue(pTarget, StateType.ChangeWeakPoint) is IntStateValue weak) nPartRate += weak.value;
                info.damageShowType = DamageShowType.Weak;
            }
            else if (part == DamagePart.SpePlace)
            {
                info.hurtDataForShow.m_bIsSpecial = true;
            }

            // Crit: the attacker's crit chance less the target's crit resistance.
            long nCritRate = BattleDefine.R_10000;
            if (pAttacker != null)
            {
                long nCritChance = pAttacker.GetAttrValue(FightAttrIndex.BAT_IX_CRIT) - pTarget.GetAttrValue(FightAttrIndex.BAT_IX_CRIT_NOT);
                if (bForceCrit || nCritChance > 0 && m_pRandom.Next(BattleDefine.R_10000) < nCritChance)
                {
                    nCritRate = CRIT_BASE_RATE + pAttacker.GetAttrValue(FightAttrIndex.BAT_IX_CRIT_HURT);
                    info.crit = 1;
                    info.hurtDataForShow.m_nCrit = 1;
                    info.damageShowType = DamageShowType.Crit;
                }
            }

            long nDamage = nBase * nRate / BattleDefine.R_10000;
            nDamage = nDamage * nHurtRate / BattleDefine.R_10000;
            nDamage = nDamage * nPartRate / BattleDefine.R_10000;
            nDamage = nDamage * nCritRate / BattleDefine.R_10000;

            if (nDamage <= 0)
            {
                // Nothing gets through: shown as resisted, unless the hit shows its number whatever it is.
                if (pCfg == null || !pCfg.m_bIgnoreDamageImmunity) info.damageShowType = DamageShowType.Resist;
                nDamage = 0;
            }

            if (StateHelper.GetValue(pTarget, StateType.LimitDamage) is IntStateValue limit && limit.value > 0)
                info.nMaxDamage = limit.value;
            if (info.nMaxDamage >= 0 && nDamage > info.nMaxDamage) nDamage = info.nMaxDamage;
            info.damage = nDamage;

            SplitArmorAndHp(pAttacker, pTarget, info, nType);
            return info;
        }

        /// <summary>
        /// Armor takes the hit first, except the attacker's armor-ignoring share and REAL damage. The target's armor
        /// damage reductions lower what armor takes; what armor cannot hold (it breaks) goes on to HP, less the
        /// target's overflow reduction. A target that ignores death keeps 1 HP.
        /// </summary>
        private static void SplitArmorAndHp(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageInfo_C info, DamageType nType)
        {
            long nDamage = info.damage;
            long nArmor = pTarget.m_pAttr.m_nArmor;
            long nHpDamage;
            if (nType == DamageType.REAL || nArmor <= 0)
            {
                nHpDamage = nDamage;
            }
            else
            {
                long nIgn = pAttacker != null ? pAttacker.GetAttrValue(FightAttrIndex.BAT_IX_ARMOR_IGN) : 0;
                nIgn = System.Math.Clamp(nIgn, 0, BattleDefine.R_10000);
                long nBypass = nDamage * nIgn / BattleDefine.R_10000;
                long nToArmor = nDamage - nBypass;

                long nArmorRate = BattleDefine.R_10000 - pTarget.GetAttrValue(FightAttrIndex.BAT_IX_ARMOR_HURTIGN);
                if (StateHelper.GetValue(pTarget, StateType.ArmorDamageReduction) is IntStateValue reduce) nArmorRate -= reduce.value;
                nArmorRate = System.Math.Clamp(nArmorRate, 0, BattleDefine.R_10000);

                long nArmorDamage = nToArmor * nArmorRate / BattleDefine.R_10000;
                long nOverflow = 0;
                if (nArmorDamage > nArmor)
                {
                    // The share of the raw damage armor could not hold.
                    nOverflow = nToArmor * (nArmorDamage - nArmor) / nArmorDamage;
                    if (StateHelper.GetValue(pTarget, StateType.ArmorBreakOverflowReduce) is IntStateValue overflowReduce)
                        nOverflow = nOverflow * System.Math.Clamp(BattleDefine.R_10000 - overflowReduce.value, 0, BattleDefine.R_10000) / BattleDefine.R_10000;
                    nArmorDamage = nArmor;
                }
                info.nSubArmor = nArmorDamage;
                info.nShowArmorDamage = nArmorDamage;
                nHpDamage = nBypass + nOverflow;
            }

            long nHp = pTarget.m_pAttr.m_nHp;
            long nSubHp = System.Math.Min(nHp, nHpDamage);
            if (nSubHp >= nHp && StateHelper.IsInState(pTarget, StateType.IgnoreDeath) == 1) nSubHp = nHp - 1;
            info.nSubHP = nSubHp;
            info.nShowHpDamage = nHpDamage;
            info.armor = info.nSubArmor;
        }

        /// <summary>
        /// Takes the hit off the target, tells the clients, and lets it fall when its HP is gone.
        /// </summary>
        public static void ApplyDamage(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageInfo_C info)
        {
            // A boss's phase lock can hold its HP at a threshold.
            if (pTarget.m_pTargetableObj is Monster monster && monster.m_MonsterData?.m_phaseCtrl != null)
            {
                long nDamage = info.damage;
                info.damage = info.nSubHP;
                monster.m_MonsterData.m_phaseCtrl.TryClampDamage(pTarget, ref info);
                info.nSubHP = System.Math.Min(info.nSubHP, info.damage);
                info.damage = nDamage;
            }

            var pAttr = pTarget.m_pAttr;
            pAttr.AddArmor(-info.nSubArmor);
            pAttr.AddHp(-info.nSubHP, "damage", info.m_nShowHurtUI != 0);

            // A player's hits count toward the run's settlement (RoomPlayerData's damage totals).
            if (pAttacker?.m_pTargetableObj is Partner pHitter && pHitter.m_playerData != null)
            {
                pHitter.m_playerData.totalDamage += info.damage;
                pHitter.m_playerData.maxDamage = System.Math.Max(pHitter.m_playerData.maxDamage, info.damage);
            }

            uint nAttackNetID = pAttacker != null ? pAttacker.m_nNetID : 0;
            if (pTarget.m_pTargetableObj is Partner partner && partner.playerNetworkEntity != null)
                partner.playerNetworkEntity.RpcOnDamage(nAttackNetID, info);
            else if (pTarget.m_pTargetableObj is Monster pMonster && pMonster.characterNetworkEntity is MonsterNetworkEntity pMonsterEntity)
                pMonsterEntity.RpcOnDamage(nAttackNetID, info);

            var pEvent = new FEPBattle(pTarget) { m_pDamageInfo = info };
            if (pAttacker != null) SynEventHandler.ExecuteEvent(pAttacker, FightEventHelper.GetEventName(EventType.ActorAttack), pEvent);
            SynEventHandler.ExecuteEvent(pTarget, FightEventHelper.GetEventName(EventType.ActorHurt), pEvent);

            if (pAttr.m_nHp <= 0) OnFall(pAttacker, pTarget, info);
        }

        /// <summary>
        /// HP is gone: a partner with a revive left falls and comes back after the revive's wait; anyone else dies.
        /// </summary>
        public static void OnFall(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageInfo_C info)
        {
            var pObj = pTarget.m_pTargetableObj;
            var pRevive = GetRevive(pObj as Partner);
            var pGamePlay = pObj != null ? pObj.m_GamePlay : null;
            var pEvent = new FEPBattle(pTarget) { m_pDamageInfo = info };
            if (pRevive != null)
            {
                pRevive.remainCount--;
                SynEventHandler.ExecuteEvent(pTarget, FightEventHelper.GetEventName(EventType.ActorFall), pEvent);
                if (pGamePlay != null) SynEventHandler.ExecuteEvent(pGamePlay, FightEventHelper.GetEventName(EventType.ActorFall), pEvent);
                if (pRevive.delayTime > 0 && pGamePlay != null && pGamePlay.m_timer != null)
                    pGamePlay.m_timer.DelayMilliseconds(pRevive.delayTime, () => Revive(pTarget, pRevive));
                else
                    Revive(pTarget, pRevive);
                return;
            }

            OnDeath(pAttacker, pTarget, info);
        }

        private static ReviveData GetRevive(Partner partner)
        {
            if (partner == null || partner.m_szReviveBuffDatas == null) return null;
            foreach (var data in partner.m_szReviveBuffDatas)
            {
                if (data.remainCount > 0) return data;
            }
            return null;
        }

        /// <summary>
        /// Back with the revive's share of max HP (at least 1) and max armor; the revive buff goes when it has none left.
        /// </summary>
        public static void Revive(TargetableObjectData pTarget, ReviveData pRevive)
        {
            var pAttr = pTarget.m_pAttr;
            pAttr.CoverAttrs((int)EAttribute.Hp, System.Math.Max(1, pAttr.m_nMaxHp * pRevive.hpPer / BattleDefine.R_10000));
            pAttr.CoverAttrs((int)EAttribute.Armor, pAttr.m_nMaxArmor * pRevive.arrmorPer / BattleDefine.R_10000);
            pTarget.m_nFightState = FightState.Normal;
            if (pTarget.m_pTargetableObj != null) pTarget.m_pTargetableObj.m_nState = ActorState.Common;

            if (pRevive.remainCount <= 0 && pRevive.sourceBuff != null)
                BuffMgr.Inst.DelBuff(pRevive.sourceBuff);

            var pEvent = new FightEventParamObj(pTarget);
            SynEventHandler.ExecuteEvent(pTarget, FightEventHelper.GetEventName(EventType.ActorRevive), pEvent);
            var pGamePlay = pTarget.m_pTargetableObj != null ? pTarget.m_pTargetableObj.m_GamePlay : null;
            if (pGamePlay != null) SynEventHandler.ExecuteEvent(pGamePlay, FightEventHelper.GetEventName(EventType.ActorRevive), pEvent);
        }

        /// <summary>
        /// Death: its buffs and states go, the death events fire (on the target and on its room), and the object
        /// runs its own death (a partner tells its clients, a monster drops its loot and leaves).
        /// </summary>
        public static void OnDeath(TargetableObjectData pAttacker, TargetableObjectData pTarget, DamageInfo_C info)
        {
            BuffMgr.Inst.ClearBuff(pTarget);
            pTarget.m_pAbnormalStateCtrl?.ClearAll();

            var pObj = pTarget.m_pTargetableObj;
            var pEvent = new FEPBattle(pTarget) { m_pDamageInfo = info };
            SynEventHandler.ExecuteEvent(pTarget, FightEventHelper.GetEventName(EventType.ActorDeath), pEvent);
            if (pObj != null && pObj.m_GamePlay != null)
                SynEventHandler.ExecuteEvent(pObj.m_GamePlay, FightEventHelper.GetEventName(EventType.ActorDeath), pEvent);
            if (pAttacker != null)
                SynEventHandler.ExecuteEvent(pAttacker, FightEventHelper.GetEventName(EventType.ActorKill), pEvent);

            if (pObj is Partner partner)
                partner.OnDeath(pAttacker);
            else if (pObj is Monster monster)
                monster.OnMonsterDeath();
            else
                pTarget.m_nFightState = FightState.Death;
        }
    }
}
