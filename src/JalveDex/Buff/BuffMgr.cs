/*
 * Keeps one BuffController per target and runs each buff's life on the timer of the target's room
 * (GamePlay). AddBuff finds or creates the BuffInfo under its key, adds stacks, calls
 * OnBuffEffect, starts the end timer again and syncs to the clients. The timers call back into
 * OnInterval and DelBuff. Every removal path ends in DelBuff(BuffInfo), which marks the buff
 * deleted before anything else. A target outside a room gets no timers, so its buffs neither tick
 * nor run out.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GHGameKit;
using JalveDex.Buff;
using TrueSync;

namespace JalveDex
{
    /// <summary>
    /// Puts buffs on targets and takes them off. A buff is named by its id and the unique id of its source
    /// (fromTag[2]); the same buff from the same source stacks up to its highest count and starts its time again,
    /// from another source it is a buff of its own. Stacks call OnBuffEffect once each; a buff with an interval
    /// calls it once at the start and then on every interval; a buff with a time is deleted when it runs out.
    /// fromTag: [0] where it comes from (BuffFromType), [1] the id there, [2] the source unique id.
    /// </summary>
    public class BuffMgr
    {
        private static BuffMgr m_pInst;
        public static BuffMgr Inst => m_pInst ??= new BuffMgr();

        /// <summary>
        /// The weak table lets a target's controller go with its data, so nothing has to remove it.
        /// </summary>
        private readonly ConditionalWeakTable<TargetableObjectData, BuffController> m_szController = new();

        public BuffController GetBuffController(TargetableObjectData pTarget)
        {
            // A controller is made on first request, so even a DelBuff lookup on a bare target
            // leaves one behind.
            return m_szController.GetValue(pTarget, t => new BuffController(t));
        }

        public void AddBuff(int[] szBuffID, TargetableObjectData pTarget, TargetableObjectData pFrom, int[] szFrom, BufffValue pValue = null, bool bShow = true, bool bSync = true)
        {
            if (szBuffID == null) return;
            for (int i = 0; i < szBuffID.Length; i++)
            {
                AddBuff(szBuffID[i], pTarget, pFrom, szFrom, pValue, bShow, bSync);
            }
        }

        /// <summary>
        /// Returns the live BuffInfo, or null for a null target, an id of 0 or less, an unknown row
        /// or type, or a dead target; the info it returns may already be deleted if its own effect
        /// deleted it.
        /// </summary>
        public BuffInfo AddBuff(int nBuffID, TargetableObjectData pTarget, TargetableObjectData pFrom, int[] szFrom, BufffValue pValue = null, bool bShow = true, bool bSync = true)
        {
            if (pTarget == null || nBuffID <= 0) return null;
            if (!DRCPNBuff.m_szDict.TryGetValue(nBuffID, out var pCfg))
            {
                GHLog.Error($"BuffMgr.AddBuff: no Buff row {nBuffID}");
                return null;
            }
            if (!BuffHelper.buffGenerator.TryGetValue(pCfg.m_nType, out var create))
            {
                GHLog.Error($"BuffMgr.AddBuff: buff {nBuffID} has unknown type {pCfg.m_nType}");
                return null;
            }
            // A target at 0 HP or less takes only Revive buffs; a target without attributes is not
            // checked.
            if (pTarget.m_pAttr != null && pTarget.m_pAttr.m_nHp <= 0 && pCfg.m_nType != BuffType.Revive) return null;

            // Without a third from value every source has unique id 0, so buffs from them all
            // stack into one.
            int nUniqueID = szFrom != null && szFrom.Length > 2 ? szFrom[2] : 0;
            // pValue can ask for several stacks at once; 0 or less asks for one.
            int nAddNum = pValue != null && pValue.m_nAddElementNum > 0 ? pValue.m_nAddElementNum : 1;
            var pCtrl = GetBuffController(pTarget);
            var key = new BuffIDKey(nBuffID, nUniqueID);

            bool bIsNew = false;
            if (!pCtrl.BuffList.TryGetValue(key, out var info))
            {
                bIsNew = true;
                info = create();
                info.m_pData = new BuffData(pCfg);
                info.m_pTargetData = pTarget;
                info.m_pAttackData = pFrom ?? pTarget;
                info.m_nMaxAdd = pCfg.m_nMaxAdd > 0 ? pCfg.m_nMaxAdd : 1;
                info.sourceUniqueID = nUniqueID;
                info.m_nFrom = szFrom != null && szFrom.Length > 0 ? szFrom[0] : 0;
                info.m_nFromID = szFrom != null && szFrom.Length > 1 ? szFrom[1] : 0;
                info.m_fStartTime = Now(pTarget);
                pCtrl.BuffList.Add(key, info);
            }

            // Stacks stop at m_nMaxAdd: with a cap of 3, 2 stacks on and 4 asked for, 1 is added.
            // At the cap (or above it, after the cap was lowered) nothing is added, but the time
            // still starts again below. A new buff always gets at least one stack.
            int nAdded = System.Math.Min(nAddNum, info.m_nMaxAdd - info.m_nAdd);
            if (bIsNew && nAdded <= 0) nAdded = 1;
            info.m_nAdd += System.Math.Max(nAdded, 0);

            // An interval buff calls its effect once when made and then on each tick; later stacks
            // only raise m_nAdd.
            if (info.m_pData.m_nInterval > 0)
            {
                if (bIsNew)
                {
                    info.OnBuffEffect();
                    var timer = Timer(pTarget);
                    // The loop is not started when the first effect already deleted the buff, as
                    // no DelBuff would be left to cancel it.
                    if (timer != null && !info.m_bDeleted)
                        info.m_nIntervalTimerID = timer.LoopDelayMilliseconds(info.m_pData.m_nInterval, () => OnInterval(info));
                }
            }
            else
            {
                // Without an interval, each new stack calls the effect once; the loop stops if an
                // effect deletes the buff.
                for (int i = 0; i < nAdded && !info.m_bDeleted; i++)
                {
                    info.OnBuffEffect();
                }
            }

            // Both are skipped for a deleted buff, so no end timer or client entry comes back
            // after DelBuff removed them.
            if (!info.m_bDeleted) StartTime(info);
            if (bSync && !info.m_bDeleted) pCtrl.SyncBuff(info, bIsNew);
            return info;
        }

        /// <summary>
        /// The buff's time, its row's plus what AddBuffTimeBuff gives this buff id on the target, starts again.
        /// </summary>
        private void StartTime(BuffInfo info)
        {
            int nTime = info.m_pData.m_nTime;
            if (nTime <= 0) return;
            // The state holds pairs of buff id and extra ms: [501, 2000, 502, 500] adds 2000 ms to
            // buff 501. Pairs for the same id add up; an odd last value is ignored.
            if (StateHelper.GetValue(info.m_pTargetData, ComState.COM_ADD_BUFF_TIME) is ListIntStateValue extra && extra.value != null)
            {
                for (int i = 0; i + 1 < extra.value.Count; i += 2)
                {
                    if (extra.value[i] == info.m_pData.m_nBuffID) nTime += extra.value[i + 1];
                }
            }

            info.m_fStartTime = Now(info.m_pTargetData);
            // Ms become seconds: 5000 ms started at 12.0 ends at 17.0. The end is set even when
            // there is no timer.
            info.m_fEndTime = info.m_fStartTime + nTime / 1000f;
            var timer = Timer(info.m_pTargetData);
            if (timer == null) return;
            // The old end timer is cancelled, so a new stack lengthens the buff instead of keeping
            // the first expiry.
            if (info.m_nTimerID != -1) timer.Cancel(info.m_nTimerID);
            info.m_nTimerID = timer.DelayMilliseconds(nTime, () =>
            {
                // Cleared first, so DelBuff does not cancel the timer that is firing.
                info.m_nTimerID = -1;
                DelBuff(info);
            });
        }

        private void OnInterval(BuffInfo info)
        {
            if (info.m_bDeleted) return;
            info.OnBuffEffect();
        }

        public void DelBuff(int[] szBuffID, TargetableObjectData pTarget, int nUniqueID = 0)
        {
            if (szBuffID == null) return;
            for (int i = 0; i < szBuffID.Length; i++)
            {
                DelBuff(new BuffIDKey(szBuffID[i], nUniqueID), pTarget);
            }
        }

        public void DelBuff(int nBuffID, TargetableObjectData pTarget, int nUniqueID = 0)
        {
            DelBuff(new BuffIDKey(nBuffID, nUniqueID), pTarget);
        }

        public void DelBuff(BuffIDKey key, TargetableObjectData pTarget)
        {
            if (pTarget == null) return;
            if (GetBuffController(pTarget).BuffList.TryGetValue(key, out var info))
                DelBuff(info);
        }

        /// <summary>Takes one stack off; the last stack deletes the buff.</summary>
        public void SubBuffLayer(BuffIDKey key, TargetableObjectData pTarget, int nSub = 1)
        {
            if (pTarget == null) return;
            var pCtrl = GetBuffController(pTarget);
            if (!pCtrl.BuffList.TryGetValue(key, out var info)) return;
            // Taking off as many stacks as are on, or more, deletes the buff.
            if (info.m_nAdd <= nSub)
            {
                DelBuff(info);
                return;
            }

            // The effect is taken off for all stacks and given again for the ones left.
            info.OnBuffDelete();
            info.m_nAdd -= nSub;
            // Only buffs without an interval get their effect back, once per stack left: 5 stacks
            // less 2 gives 3 calls.
            for (int i = 0; i < info.m_nAdd && info.m_pData.m_nInterval <= 0; i++) info.OnBuffEffect();
            pCtrl.SyncBuff(info, false);
        }

        public void DeleteBuffByUniqueID(TargetableObjectData pTarget, int nUniqueID)
        {
            if (pTarget == null) return;
            // Copied, because DelBuff removes entries from BuffList during the loop.
            foreach (var info in new List<BuffInfo>(GetBuffController(pTarget).BuffList.Values))
            {
                if (info.sourceUniqueID == nUniqueID) DelBuff(info);
            }
        }

        /// <summary>Every buff off the target (death, leaving); bKeepRevive keeps the revive buffs a revive needs.</summary>
        public void ClearBuff(TargetableObjectData pTarget, bool bKeepRevive = false)
        {
            if (pTarget == null) return;
            foreach (var info in new List<BuffInfo>(GetBuffController(pTarget).BuffList.Values))
            {
                if (bKeepRevive && info.m_pData.m_nType == BuffType.Revive) continue;
                DelBuff(info);
            }
        }

        public void DelBuff(BuffInfo info)
        {
            // Deleting twice does nothing, as when the end timer fires after a buff was cleared,
            // or OnBuffDelete leads back here.
            if (info == null || info.m_bDeleted) return;
            // Set first, so effects, intervals and loops that run during removal see the buff as
            // gone.
            info.m_bDeleted = true;
            var timer = Timer(info.m_pTargetData);
            if (timer != null)
            {
                if (info.m_nTimerID != -1) timer.Cancel(info.m_nTimerID);
                if (info.m_nIntervalTimerID != -1) timer.Cancel(info.m_nIntervalTimerID);
            }
            info.m_nTimerID = -1;
            info.m_nIntervalTimerID = -1;

            var pCtrl = GetBuffController(info.m_pTargetData);
            pCtrl.BuffList.Remove(info.Key);
            pCtrl.UnsyncBuff(info);
            // Called last, after the buff is out of the list and off the clients, so a buff it
            // adds under the same key starts fresh.
            info.OnBuffDelete();
        }

        /// <summary>
        /// Null when the target has no unit or room; callers then skip their timers.
        /// </summary>
        private static TimerTaskUtil Timer(TargetableObjectData pTarget)
        {
            var obj = pTarget.m_pTargetableObj;
            if (obj == null || obj.m_GamePlay == null) return null;
            return obj.m_GamePlay.m_timer;
        }

        private static float Now(TargetableObjectData pTarget)
        {
            var obj = pTarget.m_pTargetableObj;
            // Outside a room a buff's start time is 0.
            if (obj == null || obj.m_GamePlay == null) return 0;
            return obj.m_GamePlay.m_time;
        }
    }
}
