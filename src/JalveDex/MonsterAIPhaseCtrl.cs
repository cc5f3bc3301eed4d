/*
 * Drives one monster through an ordered list of AI configurations, moving to the next entry when
 * its HP, armor or special conditions are met. Init must run first: it loads the phase list, sets
 * the animator's ModeState and queues an optional initial enter skill. After that, LateUpdate
 * advances the state machine one handler per frame. TryClampDamage runs before each hit lands; it
 * can start a switch early and shrink damage so HP stops at a locked value. All paths share
 * m_state, m_currentPhaseIndex, the per-phase triggered flags, the HP-lock fields and the tracked
 * switch-buff fields. StopForDeath and MarkPhaseFailed end all further processing.
 */
using System;
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// Monster AI phase finite state machine for MonsterAI.xlsx.
    ///
    /// Configuration model:
    /// - m_szPhaseAiList  defines phase order; each entry is a MonsterAI.xlsx ID
    /// - m_nPhaseEnterSkillID  plays after an AI is entered (phase 0 initial entry too)
    /// - m_szPhaseEnterCond format: [hp%, armor%], -1 = not configured
    /// - m_nPhaseSwitchType: 0=wait current skill end then switch, 1=break current skill then switch
    /// - m_nPhaseLockHp: lock HP at the phase threshold until the phase switch completes
    /// - m_szPhaseSwitchBuffList/m_szPhaseSwitchBuffEnd on MonsterAI.xlsx:
    ///   switch buffs are added when entering the next AI and optionally deleted after enter skill ends
    ///
    /// State machine:
    ///   Idle -> (condition met / damage) -> WaitingSkillEnd or BreakingSkill
    ///        -> play enter skill -> Active -> back to Idle
    ///        -> Failed (on any error; HP lock released)
    /// </summary>
    public class MonsterAIPhaseCtrl : MonoBehaviour
    {
        /// <summary>
        /// Stopped is set only by StopForDeath and Failed only by MarkPhaseFailed. LateUpdate and
        /// TryClampDamage do nothing in either state, so both are terminal until Init runs again.
        /// </summary>
        public enum PhaseState
        {
            Idle,
            WaitingSkillEnd,
            BreakingSkill,
            PlayingEnterSkill,
            Active,
            Failed,
            Stopped
        }
        private PhaseState m_state = PhaseState.Idle;

        /// <summary>
        /// These values match the type codes handled by the switch in TryGetCond2State.
        /// </summary>
        private const int PhaseCond2None = 0;
        private const int PhaseCond2WaiGuaBroken = 1;
        private const int PhaseCond2OwnerPhaseEntered = 2;
        /// <summary>
        /// GetPhaseBuffUniqueId subtracts from this base, so every phase-switch buff unique ID is
        /// at or below it.
        /// </summary>
        private const int PhaseBuffUniqueIdBase = -880000;
        /// <summary>
        /// Number of frames the deferred initial enter skill may wait before
        /// LogInitialEnterSkillWait reports it, once.
        /// </summary>
        private const int InitialEnterSkillWaitLogFrames = 30;

        private Monster m_owner;
        private TrueSync.MonsterData m_monsterData;
        /// <summary>
        /// Phase order; index 0 is the AI the monster is born with. Init falls back to a one-entry
        /// list, and then no phase switch can happen.
        /// </summary>
        private int[] m_phaseAIList;
        private int m_currentPhaseIndex;
        /// <summary>
        /// Target AI of the switch in progress. CheckEnterSkillComplete also uses it for logging
        /// and the AI-interval mark, so the initial enter skill sets it to the current AI.
        /// </summary>
        private int m_nextPhaseAIId;
        /// <summary>
        /// One flag per phase index, set when a switch toward that phase starts. It stops
        /// DetectNextPhase and TryClampDamage from both triggering the same phase, and only Init
        /// recreates it.
        /// </summary>
        private bool[] m_phaseTriggered;
        /// <summary>
        /// Lowest HP that damage may reach while m_isHpLocked is true; ApplyLockClamp enforces it.
        /// </summary>
        private long m_lockHpValue;
        private bool m_isHpLocked;
        /// <summary>
        /// Waigua break records build up across all phases and are not reset by Init;
        /// TryGetCond2State reads them for condition type 1.
        /// </summary>
        private bool m_anyWaiGuaBroken;
        private HashSet<int> m_brokenWaiGuaIds = new HashSet<int>();
        private int m_currentEnterSkillId;
        private bool m_hasLoggedEnterSkillError;
        private bool m_hasLoggedConfigError;
        private bool m_hasLoggedAnimatorError;
        /// <summary>
        /// Cleared at the start of each LateUpdate. TriggerPhaseSwitch returns early while it is
        /// set, so no second switch starts in a frame that already triggered one.
        /// </summary>
        private bool m_phaseAdvancedThisFrame;
        private int m_phaseCooldownSeconds;
        /// <summary>
        /// Battle time from which the next phase may trigger; it starts at 0, so the first
        /// transition is never delayed.
        /// </summary>
        private float m_nextPhaseAllowedTime;
        private bool m_hasLoggedCooldownConfigError;
        /// <summary>
        /// True while the initial enter skill is waiting for SkillController and LockStepAgent.
        /// While it is set, LateUpdate only retries the skill and TryClampDamage does nothing.
        /// </summary>
        private bool m_initialEnterSkillPending;
        private int m_initialEnterSkillWaitStartFrame;
        private bool m_hasLoggedInitialEnterSkillWait;
        /// <summary>
        /// Buff IDs added by the switch in progress, with their unique ID and delete flag.
        /// CompletePhaseSwitchBuff consumes them once the enter skill ends or fails.
        /// </summary>
        private int[] m_activePhaseBuffList;
        private int m_activePhaseBuffUniqueId;
        private bool m_activePhaseBuffShouldDel;

        public PhaseState CurrentState => m_state;
        public int CurrentPhaseIndex => m_currentPhaseIndex;
        /// <summary>
        /// Returns 0 when the index is past the end of the list.
        /// </summary>
        public int CurrentAIID => m_currentPhaseIndex < m_phaseAIList.Length
            ? m_phaseAIList[m_currentPhaseIndex] : 0;

        public void Init(Monster owner, TrueSync.MonsterData monsterData)
        {
            m_owner = owner;
            m_monsterData = monsterData;
            m_state = PhaseState.Idle;
            m_currentPhaseIndex = 0;
            m_currentEnterSkillId = 0;
            m_phaseAdvancedThisFrame = false;
            m_hasLoggedEnterSkillError = false;
            m_hasLoggedConfigError = false;
            m_hasLoggedAnimatorError = false;
            m_hasLoggedCooldownConfigError = false;
            m_phaseCooldownSeconds = GetConfiguredPhaseCooldownSeconds();
            m_nextPhaseAllowedTime = 0f;
            m_initialEnterSkillPending = false;
            m_initialEnterSkillWaitStartFrame = 0;
            m_hasLoggedInitialEnterSkillWait = false;
            m_activePhaseBuffList = null;
            m_activePhaseBuffUniqueId = 0;
            m_activePhaseBuffShouldDel = false;

            // A null or empty phase list becomes a single phase running the monster's own AI ID.
            m_phaseAIList = monsterData.GetPhaseAIList();
            if (m_phaseAIList == null || m_phaseAIList.Length == 0)
            {
                m_phaseAIList = new int[] { monsterData.GetAiID() };
            }
            m_phaseTriggered = new bool[m_phaseAIList.Length];

            // Phase 0 is written to the animator so the model starts in its first-phase ModeState.
            SetModeState(0);
            PrepareInitialEnterSkill();
        }

        /// <summary>Validate the initial enter skill and mark it for deferred playback.
        /// The actual skill is not started immediately because LockStepAgent/SkillController
        /// may not be ready yet. LateUpdate resolves it once ready.</summary>
        private void PrepareInitialEnterSkill()
        {
            // Only checks the config here. A missing AI marks the controller Failed. A skill not
            // in the monster's skill list goes through HandleEnterSkillFailure, which sets Active,
            // so the next LateUpdate resumes the AI normally.
            int aiId = CurrentAIID;
            DRCPNAI cfg = DRCPNAI.GetConfig(aiId);
            if (cfg == null)
            {
                MarkPhaseFailed($"Initial AI {aiId} not found in MonsterAI.xlsx");
                return;
            }
            int skillId = cfg.m_nPhaseEnterSkillID;
            if (skillId <= 0)
            {
                return; // no initial enter skill, nothing to do
            }
            if (!IsSkillInList(skillId, m_monsterData.m_szSkill_ID_List))
            {
                HandleEnterSkillFailure(aiId, skillId,
                    "skill not in m_szSkill_ID_List of initial AI");
                return;
            }
            // The start frame is recorded so LogInitialEnterSkillWait can measure how long
            // readiness takes.
            m_initialEnterSkillPending = true;
            m_initialEnterSkillWaitStartFrame = Time.frameCount;
            m_hasLoggedInitialEnterSkillWait = false;
            // Keep AI selection paused until initial skill completes.
            m_owner.AITree.PauseSkillSelection(true);
        }

        /// <summary>Execute the deferred initial enter skill once AI components are ready.
        /// Uses the same flow as phase transitions (PlayingEnterSkill -> Active).</summary>
        private void TryStartInitialEnterSkill()
        {
            // The config is checked again on every retry because this runs each frame until the
            // skill starts or is abandoned. Each early exit clears the pending flag so LateUpdate
            // stops retrying.
            int aiId = CurrentAIID;
            DRCPNAI cfg = DRCPNAI.GetConfig(aiId);
            if (cfg == null)
            {
                m_initialEnterSkillPending = false;
                MarkPhaseFailed($"Initial AI {aiId} not found in MonsterAI.xlsx");
                return;
            }

            int skillId = cfg.m_nPhaseEnterSkillID;
            if (skillId <= 0)
            {
                m_initialEnterSkillPending = false;
                return;
            }
            if (!IsSkillInList(skillId, m_monsterData.m_szSkill_ID_List))
            {
                m_initialEnterSkillPending = false;
                HandleEnterSkillFailure(aiId, skillId,
                    "skill not in m_szSkill_ID_List of initial AI");
                return;
            }
            // When the components are not ready, the flag stays set and the next LateUpdate calls
            // this method again.
            if (!IsInitialEnterSkillReady(aiId, skillId))
            {
                return;
            }

            // The flag is cleared before SkillDo so that a failure handled below does not cause
            // another retry.
            m_initialEnterSkillPending = false;
            m_owner.AITree.PauseSkillSelection(true);
            m_owner.AITree.pauseAI(true, false, false);
            LogEnterSkill("start", aiId, skillId);
            // The current AI acts as the target so CheckEnterSkillComplete finishes this skill
            // like a normal phase enter skill.
            m_nextPhaseAIId = aiId;
            m_currentEnterSkillId = skillId;
            // The state is set before SkillDo, so a false result can override it to Active through
            // HandleEnterSkillFailure.
            m_state = PhaseState.PlayingEnterSkill;
            bool started = m_owner.SkillDo(skillId);
            if (!started)
            {
                HandleEnterSkillFailure(aiId, skillId, "SkillDo returned false");
            }
        }

        /// <summary>
        /// A missing AITree is handled as a permanent failure, because AITree is needed to resume
        /// the AI afterwards. A missing SkillController or LockStepAgent only means waiting another
        /// frame.
        /// </summary>
        private bool IsInitialEnterSkillReady(int aiId, int enterSkillId)
        {
            if (m_owner == null || m_owner.AITree == null)
            {
                m_initialEnterSkillPending = false;
                HandleEnterSkillFailure(aiId, enterSkillId, "AITree is null before initial enter skill");
                return false;
            }
            if (m_owner.m_pSkillCon == null)
            {
                LogInitialEnterSkillWait(aiId, enterSkillId, "SkillController not ready");
                return false;
            }
            if (m_owner.AITree.LockStepAgent == null)
            {
                LogInitialEnterSkillWait(aiId, enterSkillId, "LockStepAgent not ready");
                return false;
            }
            return true;
        }

        private void LogInitialEnterSkillWait(int aiId, int enterSkillId, string reason)
        {
            if (m_hasLoggedInitialEnterSkillWait)
                return;
            // Example: the wait starts at frame 100. At frame 129 waitFrames is 29 and nothing is
            // logged; at frame 130 it reaches 30 and the message is written once.
            int waitFrames = Time.frameCount - m_initialEnterSkillWaitStartFrame;
            if (waitFrames < InitialEnterSkillWaitLogFrames)
                return;
            m_hasLoggedInitialEnterSkillWait = true;
            GHLog.Error(
                $"[MonsterAIPhase] initial enter skill waiting. monsterId:{m_monsterData?.m_nCfgID}, netId:{m_monsterData?.m_nLockId}, "
                + $"ai:{aiId}, skillId:{enterSkillId}, reason:{reason}, waitFrames:{waitFrames}");
        }

        /// <summary>
        /// Check phase transition conditions each frame.
        /// Uses m_pAttr.m_nHp and m_pAttr.m_nArmor of the monster data.
        /// </summary>
        public void LateUpdate()
        {
            if (m_state == PhaseState.Stopped || m_state == PhaseState.Failed)
                return;

            // Reset every frame, before any handler can trigger a switch.
            m_phaseAdvancedThisFrame = false;

            if (m_initialEnterSkillPending)
            {
                // While the initial skill is pending, no phase detection runs and no other state
                // handler runs.
                TryStartInitialEnterSkill();
                return;
            }

            // Each frame runs exactly one handler, so every transition takes at least one frame.
            // For example, Active only returns to Idle on the frame after the enter skill ends.
            switch (m_state)
            {
                case PhaseState.Idle:
                    DetectNextPhase();
                    break;
                case PhaseState.WaitingSkillEnd:
                    CheckSkillEndThenSwitch();
                    break;
                case PhaseState.BreakingSkill:
                    CheckSkillBrokenThenSwitch();
                    break;
                case PhaseState.PlayingEnterSkill:
                    CheckEnterSkillComplete();
                    break;
                case PhaseState.Active:
                    OnPhaseActivated();
                    break;
            }
        }

        /// <summary>
        /// Detect next phase by HP or armor condition.
        /// HP and armor thresholds are evaluated independently:
        /// - HP-only config (armor=-1): triggers when HP drops below threshold
        /// - Armor-only config (HP=-1): triggers when armor drops below threshold
        /// - Both configured: triggers when both HP and armor drop below their thresholds
        /// - Neither configured: m_szPhaseEnterCond2 must be configured, otherwise the phase fails
        /// First-phase entry (logic index 0) is NEVER driven by HP detection.
        /// </summary>
        private void DetectNextPhase()
        {
            // Only the next phase in the list is ever checked, so phases are entered strictly in
            // order and none is skipped.
            if (m_currentPhaseIndex + 1 >= m_phaseAIList.Length)
                return;

            int nextPhaseIndex = m_currentPhaseIndex + 1;
            if (m_phaseTriggered[nextPhaseIndex])
                return;
            if (!IsPhaseCooldownReady())
                return;

            int nextAIId = m_phaseAIList[nextPhaseIndex];
            DRCPNAI nextAICfg = DRCPNAI.GetConfig(nextAIId);
            if (nextAICfg == null)
            {
                MarkPhaseFailed($"AI {nextAIId} not found in MonsterAI.xlsx");
                return;
            }

            // Validate and parse HP and armor thresholds
            if (!TryGetPhaseCond(nextAICfg, out int hpPercent, out int armorPercent, out string error))
            {
                MarkPhaseFailed(error);
                return;
            }

            // Validate and parse condition 2 state
            if (!TryGetCond2State(nextAICfg, out bool cond2Satisfied, out string cond2Error))
            {
                MarkPhaseFailed(cond2Error);
                return;
            }
            // True whenever m_szPhaseEnterCond2 is set with a nonzero type. The name reflects its
            // use below, when no HP or armor threshold is configured.
            bool isCond2AloneMode = HasPhaseEnterCond2(nextAICfg);

            // Warn if first phase has condition configured (should be none)
            if (nextPhaseIndex == 0 && (hpPercent >= 0 || armorPercent >= 0 || isCond2AloneMode))
            {
                string warnMsg = $"Phase 0 AI {nextAIId} has phase enter condition configured. " +
                                 $"First phase enters by birth, conditions are ignored.";
                LogOnce(ref m_hasLoggedConfigError, warnMsg);
            }

            // First phase never triggers by HP/armor detection
            if (nextPhaseIndex == 0)
                return;

            // Determine HP and armor trigger independently
            bool hasHpCondConfigured = hpPercent >= 0 && hpPercent <= 99;
            bool hasArmorCondConfigured = armorPercent >= 0 && armorPercent <= 99;
            
            // If neither HP nor armor configured, require condition 2
            if (!hasHpCondConfigured && !hasArmorCondConfigured && !isCond2AloneMode)
            {
                MarkPhaseFailed($"Phase {nextPhaseIndex} AI {nextAIId} has no valid enter condition. " +
                    "Non-first phases must configure m_szPhaseEnterCond or m_szPhaseEnterCond2.");
                return;
            }
            
            // Condition 2 only mode: m_nPhaseLockHp must not be 1
            if (!hasHpCondConfigured && !hasArmorCondConfigured && isCond2AloneMode && nextAICfg.m_nPhaseLockHp == 1)
            {
                MarkPhaseFailed($"Phase {nextPhaseIndex} AI {nextAIId} uses only m_szPhaseEnterCond2, " +
                    "but m_nPhaseLockHp = 1. Pure special-condition phases cannot lock HP.");
                return;
            }

            // Check HP condition independently
            bool hpConditionMet = true;
            if (hasHpCondConfigured)
            {
                long maxHp = m_monsterData.m_pAttr.m_nMaxHp;
                if (maxHp <= 0)
                {
                    MarkPhaseFailed($"HP condition valid but max HP <= 0 for monster {m_monsterData.m_nCfgID}");
                    return;
                }
                long curHp = m_monsterData.m_pAttr.m_nHp;
                // Integer math rounds down. Example: max HP 5000 and 30% give a threshold of 1500,
                // so the condition holds once HP is 1500 or lower; max HP 333 at 50% gives 166.
                long hpThreshold = maxHp * (long)hpPercent / 100;
                hpConditionMet = (curHp <= hpThreshold);
            }
            
            // Check armor condition independently
            bool armorConditionMet = true;
            if (hasArmorCondConfigured)
            {
                long maxArmor = m_monsterData.m_pAttr.m_nMaxArmor;
                if (maxArmor <= 0)
                {
                    MarkPhaseFailed($"Armor condition valid but max armor <= 0 for monster {m_monsterData.m_nCfgID}");
                    return;
                }
                long curArmor = m_monsterData.m_pAttr.m_nArmor;
                long armorThreshold = maxArmor * (long)armorPercent / 100;
                armorConditionMet = (curArmor <= armorThreshold);
            }

            // Skip if condition 2 not satisfied
            if (!cond2Satisfied)
                return;

            // Trigger only when both HP and armor conditions are met (respecting "not configured" as always true)
            if (hpConditionMet && armorConditionMet)
            {
                TriggerPhaseSwitch(nextPhaseIndex, nextAIId, nextAICfg, hpPercent, armorPercent);
            }
        }

        /// <summary>Called from TryClampDamage when damage triggers the next phase.
        /// Unlike DetectNextPhase, this is called BEFORE damage is applied.
        /// It stores the target phase index and next AI for the HP locking logic.</summary>
        public void TriggerPhaseFromDamage(int targetPhaseIndex, int nextAIId, int hpPercent, int armorPercent)
        {
            if (m_state != PhaseState.Idle)
                return;
            if (m_phaseTriggered[targetPhaseIndex])
                return;

            DRCPNAI cfg = DRCPNAI.GetConfig(nextAIId);
            if (cfg == null) return;

            m_phaseTriggered[targetPhaseIndex] = true;
            m_nextPhaseAIId = nextAIId;
            m_phaseAdvancedThisFrame = true;
            // Switch buffs are added when the switch is triggered, before the AI is changed, and
            // stay tracked until the enter skill ends.
            ApplyPhaseSwitchBuff(cfg, targetPhaseIndex, nextAIId);

            // The lock is set before the damage is applied, so TryClampDamage can clamp the same
            // hit that caused the trigger.
            if (cfg.m_nPhaseLockHp == 1)
            {
                ApplyPhaseLock(hpPercent);
            }

            int switchType = cfg.m_nPhaseSwitchType;
            // Pause selection but keep fight and Plan phase running so skills can end naturally.
            m_owner.AITree.PauseSkillSelection(true);

            // Only 1 breaks the running skill; any other value waits for it to end.
            if (switchType == 1)
            {
                m_state = PhaseState.BreakingSkill;
            }
            else
            {
                // SwitchType 0: wait for current skill to end, then switch via WaitingSkillEnd
                m_state = PhaseState.WaitingSkillEnd;
            }

            LogPhase("phase triggered from damage");
        }

        /// <summary>
        /// Used by DetectNextPhase, either from LateUpdate or from OnWaiGuaBroken. It does the same
        /// work as TriggerPhaseFromDamage but is blocked if a switch already started this frame.
        /// </summary>
        private void TriggerPhaseSwitch(int targetPhaseIndex, int nextAIId, DRCPNAI nextAICfg, int hpPercent, int armorPercent)
        {
            if (m_phaseAdvancedThisFrame)
                return;
            m_phaseTriggered[targetPhaseIndex] = true;
            m_nextPhaseAIId = nextAIId;
            m_phaseAdvancedThisFrame = true;
            ApplyPhaseSwitchBuff(nextAICfg, targetPhaseIndex, nextAIId);

            if (nextAICfg.m_nPhaseLockHp == 1)
            {
                ApplyPhaseLock(hpPercent);
            }

            int switchType = nextAICfg.m_nPhaseSwitchType;
            // Pause selection but keep fight and Plan phase running so skills can end naturally.
            m_owner.AITree.PauseSkillSelection(true);

            if (switchType == 1)
            {
                m_state = PhaseState.BreakingSkill;
            }
            else
            {
                // SwitchType 0: wait for current skill to end, then switch via WaitingSkillEnd
                m_state = PhaseState.WaitingSkillEnd;
            }

            LogPhase("phase triggered from condition check");
        }

        // ================================================================
        // State handlers
        // ================================================================

        /// <summary>SwitchType 0: wait for current skill to end naturally, then switch AI.</summary>
        private void CheckSkillEndThenSwitch()
        {
            // While a skill runs, the switch waits; a missing SkillController means there is
            // nothing to wait for, so the switch happens now.
            if (m_owner.m_pSkillCon != null && m_owner.m_pSkillCon.IsRunningSkill())
                return;
            DoSwitchAI();
        }

        /// <summary>SwitchType 1: break current skill immediately, then switch AI.</summary>
        private void CheckSkillBrokenThenSwitch()
        {
            if (m_owner.m_pSkillCon != null)
            {
                // The skill is broken even when it could not normally be cancelled. The AI switch
                // then starts in the same frame.
                m_owner.m_pSkillCon.BreakRunSkill(nextSkillId: 0, ignoreCanCancel: true, closePreEffect: true);
            }
            LogPhase("phase break current skill and switch");
            DoSwitchAI();
        }

        /// <summary>
        /// During ChangeAIAsync the state is still WaitingSkillEnd or BreakingSkill, so LateUpdate
        /// calls DoSwitchAI again every frame. This flag makes those calls return at once.
        /// </summary>
        private bool m_isSwitching = false;

        /// <summary>
        /// Runs without being awaited by its caller. The target is always the phase after the
        /// current one, and exceptions are caught below and turned into MarkPhaseFailed.
        /// </summary>
        private async void DoSwitchAI()
        {
            if (m_isSwitching) return;
            m_isSwitching = true;
            int fromAI = m_currentPhaseIndex < m_phaseAIList.Length
                ? m_phaseAIList[m_currentPhaseIndex] : 0;
            int toAI = m_nextPhaseAIId;
            int targetPhaseIndex = m_currentPhaseIndex + 1;

            try
            {
                DRCPNAI nextAICfg = DRCPNAI.GetConfig(toAI);
                if (nextAICfg == null)
                {
                    MarkPhaseFailed($"Target AI {toAI} not found during phase switch");
                    return;
                }

                // Pause AI only for phase change (not death)
                m_owner.AITree.pauseAI(true, false, false);

                // Switch AI via helper
                bool switchOk = await MonsterAIPhaseSwitchHelper.ChangeAIAsync(
                    m_owner, m_monsterData, toAI, nextAICfg, true);

                // If StopForDeath was called during the await, abort
                if (m_state == PhaseState.Stopped || m_state == PhaseState.Failed)
                    return;

                if (m_owner == null || m_monsterData == null)
                    return;

                if (!switchOk)
                {
                    MarkPhaseFailed($"ChangeAIAsync failed from {fromAI} to {toAI}");
                    return;
                }

                // The phase index is saved only after a successful switch, and it is written to
                // the monster data and the animator as well.
                m_currentPhaseIndex = targetPhaseIndex;
                m_monsterData.SetCurrentPhaseIndex(targetPhaseIndex);
                SetModeState(targetPhaseIndex);

                // Play enter skill
                int enterSkillId = nextAICfg.m_nPhaseEnterSkillID;
                if (enterSkillId > 0)
                {
                    // The skill list read here is the one in effect after ChangeAIAsync, so the
                    // enter skill must belong to the new AI.
                    if (!IsSkillInList(enterSkillId, m_monsterData.m_szSkill_ID_List))
                    {
                        HandleEnterSkillFailure(toAI, enterSkillId,
                            "skill not in m_szSkill_ID_List of target AI");
                        return;
                    }

                    LogEnterSkill("start", toAI, enterSkillId);
                    m_currentEnterSkillId = enterSkillId;
                    // The state is set before SkillDo, so a false result can override it to
                    // Active.
                    m_state = PhaseState.PlayingEnterSkill;
                    bool skillOk = m_owner.SkillDo(enterSkillId);
                    if (!skillOk)
                    {
                        HandleEnterSkillFailure(toAI, enterSkillId, "SkillDo returned false");
                        return;
                    }
                }
                else
                {
                    // With no enter skill, the switch buffs finish at once and the phase goes
                    // straight to Active.
                    CompletePhaseSwitchBuff("no enter skill", toAI, 0);
                    m_state = PhaseState.Active;
                }
            }
            catch (Exception ex)
            {
                GHLog.Error($"[MonsterAIPhase] DoSwitchAI exception. monsterId:{m_monsterData.m_nCfgID}, " +
                    $"fromAI:{fromAI}, toAI:{toAI}, ex:{ex}");
                MarkPhaseFailed("DoSwitchAI threw: " + ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns, so a later switch is never
                // blocked.
                m_isSwitching = false;
            }
        }

        private void CheckEnterSkillComplete()
        {
            // Checks for this specific skill ID, not for any running skill. A missing
            // SkillController counts as finished.
            if (m_owner.m_pSkillCon != null && m_owner.m_pSkillCon.IsDoingSkill(m_currentEnterSkillId))
                return;

            LogEnterSkill("finish", m_nextPhaseAIId, m_currentEnterSkillId);
            // Marks the enter skill's end as a skill end for the AI interval, then settles the
            // switch buffs. Only then is the tracked ID cleared.
            MarkEnterSkillEndForAIInterval("finish", m_nextPhaseAIId, m_currentEnterSkillId);
            CompletePhaseSwitchBuff("finish", m_nextPhaseAIId, m_currentEnterSkillId);
            m_currentEnterSkillId = 0;
            m_state = PhaseState.Active;
        }

        /// <summary>
        /// Runs exactly one frame after a switch or enter skill completes. It releases the HP lock,
        /// starts the cooldown before the next transition, and resumes skill selection and the AI
        /// before returning to Idle.
        /// </summary>
        private void OnPhaseActivated()
        {
            ReleasePhaseLock();
            StartPhaseCooldown();
            // Resume full AI management after phase transition completes.
            m_owner.AITree.PauseSkillSelection(false);
            m_owner.AITree.pauseAI(false, false, false);
            m_state = PhaseState.Idle;
        }

        /// <summary>
        /// A failed enter skill does not fail the controller. The new AI stays in effect, buffs are
        /// settled as if the skill had ended, and Active resumes the AI on the next frame.
        /// </summary>
        private void HandleEnterSkillFailure(int toAI, int enterSkillId, string reason)
        {
            LogEnterSkill("failed", toAI, enterSkillId, reason);
            MarkEnterSkillEndForAIInterval("failed", toAI, enterSkillId);
            CompletePhaseSwitchBuff("failed", toAI, enterSkillId);
            m_currentEnterSkillId = 0;
            m_state = PhaseState.Active;
        }

        private void ApplyPhaseSwitchBuff(DRCPNAI aiCfg, int targetPhaseIndex, int aiId)
        {
            // Tracking from any earlier switch is dropped first. This only clears fields; it does
            // not call DelBuff.
            ClearPhaseSwitchBuffState();

            int[] configuredBuffs = aiCfg?.GetPhaseSwitchBuffList();
            if (configuredBuffs == null || configuredBuffs.Length == 0)
                return;

            if (m_monsterData == null)
            {
                GHLog.Error($"[MonsterAIPhase] phase switch buff add failed. ai:{aiId}, phase:{targetPhaseIndex}, monsterData is null.");
                return;
            }

            List<int> validBuffs = new List<int>();
            for (int i = 0; i < configuredBuffs.Length; i++)
            {
                int buffId = configuredBuffs[i];
                // Bad IDs are logged and skipped one by one, so the remaining valid buffs are
                // still added.
                if (buffId <= 0)
                {
                    GHLog.Error($"[MonsterAIPhase] phase switch buff invalid. monsterId:{m_monsterData.m_nCfgID}, netId:{m_monsterData.m_nLockId}, " +
                        $"ai:{aiId}, buffId:{buffId}. Check MonsterAI.xlsx m_szPhaseSwitchBuffList.");
                    continue;
                }

                if (!DRCPNBuff.m_szDict.ContainsKey(buffId))
                {
                    GHLog.Error($"[MonsterAIPhase] phase switch buff missing. monsterId:{m_monsterData.m_nCfgID}, netId:{m_monsterData.m_nLockId}, " +
                        $"ai:{aiId}, buffId:{buffId}. Check MonsterAI.xlsx and Buff.xlsx.");
                    continue;
                }

                validBuffs.Add(buffId);
            }

            if (validBuffs.Count == 0)
                return;

            // The unique ID depends on the monster's lock ID and the target phase, so DelBuff in
            // CompletePhaseSwitchBuff removes only this switch's buffs.
            int uniqueId = GetPhaseBuffUniqueId(targetPhaseIndex);
            int[] idArray = validBuffs.ToArray();

            BuffMgr.Inst.AddBuff(
                idArray,
                m_monsterData,
                m_monsterData,
                new[] { 8, aiId, uniqueId },
                null,
                false);

            m_activePhaseBuffList = idArray;
            m_activePhaseBuffUniqueId = uniqueId;
            // The delete-on-end choice is read now from the next AI's config and kept until the
            // enter skill finishes.
            m_activePhaseBuffShouldDel = aiCfg.ShouldDelPhaseSwitchBuffOnEnd();
        }

        /// <summary>
        /// Called when the enter skill finishes or fails, when there is no enter skill, and from
        /// MarkPhaseFailed. Buffs are deleted only when the config asked for it, but tracking is
        /// always cleared.
        /// </summary>
        private void CompletePhaseSwitchBuff(string stage, int aiId, int enterSkillId)
        {
            if (m_activePhaseBuffList == null || m_activePhaseBuffList.Length == 0)
                return;

            if (m_monsterData == null)
            {
                GHLog.Error($"[MonsterAIPhase] phase switch buff complete failed. ai:{aiId}, enterSkill:{enterSkillId}, stage:{stage}, monsterData is null.");
                ClearPhaseSwitchBuffState();
                return;
            }

            if (m_activePhaseBuffShouldDel)
            {
                BuffMgr.Inst.DelBuff(
                    m_activePhaseBuffList,
                    m_monsterData,
                    m_activePhaseBuffUniqueId);
            }

            ClearPhaseSwitchBuffState();
        }

        private void ClearPhaseSwitchBuffState()
        {
            m_activePhaseBuffList = null;
            m_activePhaseBuffUniqueId = 0;
            m_activePhaseBuffShouldDel = false;
        }

        /// <summary>
        /// Example: lock ID 123456 becomes 3456 after the modulo, and phase 2 gives -880000 -
        /// 345600 - 2 = -1225602. A negative lock ID such as -57 keeps its sign through the modulo
        /// and becomes 57 through Math.Abs.
        /// </summary>
        private int GetPhaseBuffUniqueId(int targetPhaseIndex)
        {
            int lockId = m_monsterData?.m_nLockId ?? 0;
            lockId %= 10000;
            if (lockId == int.MinValue)
                lockId = int.MaxValue;

            return PhaseBuffUniqueIdBase - Math.Abs(lockId) * 100 - targetPhaseIndex;
        }

        /// <summary>
        /// Tells AITree that a skill just ended at Time.time and resets its target and EQS position
        /// choices. The AI's interval timing then counts from the end of the enter skill.
        /// </summary>
        private void MarkEnterSkillEndForAIInterval(string stage, int aiId, int enterSkillId)
        {
            if (m_owner == null || m_owner.AITree == null || m_owner.AITree.Aiinfo == null)
            {
                Debug.LogError($"[MonsterAIPhase] mark enter skill end failed. stage={stage}, ai={aiId}, enterSkill={enterSkillId}");
                return;
            }

            AIInfo aiInfo = m_owner.AITree.Aiinfo;
            m_owner.AITree.m_SkillChangeState = true;
            aiInfo.m_nChangeTargetType = ChangeTargetType.DoSkill;
            aiInfo.m_nEqsPosType = 0;
            aiInfo.m_fSkillEndTime = Time.time;
        }

        // ================================================================
        // Condition parsing
        // ================================================================

        private bool TryGetPhaseCond(DRCPNAI aiCfg, out int hpPercent, out int armorPercent, out string error)
        {
            hpPercent = -1;
            armorPercent = -1;
            error = null;

            int[] condList = aiCfg.m_szPhaseEnterCond;
            if (condList == null || condList.Length == 0)
                return true; // empty is valid (means not configured)

            if (condList.Length > 2)
            {
                error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond length {condList.Length} > 2. Expected [hp%, armor%].";
                return false;
            }

            if (condList.Length >= 1)
            {
                int hp = condList[0];
                if (hp < -1 || hp > 100)
                {
                    error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond[0]={hp} out of range [-1, 100].";
                    return false;
                }
                hpPercent = hp;
            }

            if (condList.Length >= 2)
            {
                int armor = condList[1];
                if (armor < -1 || armor > 100)
                {
                    error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond[1]={armor} out of range [-1, 100].";
                    return false;
                }
                armorPercent = armor;
            }

            return true;
        }

        /// <summary>
        /// True when the array has a nonzero first element; type 0 or an empty array both mean not
        /// configured.
        /// </summary>
        private bool HasPhaseEnterCond2(DRCPNAI aiCfg)
        {
            int[] cond2List = aiCfg.m_szPhaseEnterCond2;
            if (cond2List == null || cond2List.Length == 0)
                return false;
            if (cond2List.Length >= 1 && cond2List[0] == 0)
                return false;
            return true;
        }

        /// <summary>
        /// satisfied defaults to true, so callers can AND it with the HP and armor results when
        /// condition 2 is absent. A false return means the config is malformed, not that the
        /// condition is unmet.
        /// </summary>
        private bool TryGetCond2State(DRCPNAI aiCfg, out bool satisfied, out string error)
        {
            satisfied = true;
            error = null;

            int[] cond2List = aiCfg.m_szPhaseEnterCond2;
            if (cond2List == null || cond2List.Length == 0)
                return true;
            if (cond2List.Length >= 1 && cond2List[0] == 0)
                return true;
            if (cond2List.Length < 1)
            {
                error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond2 invalid format.";
                return false;
            }

            int condType = cond2List[0];
            switch (condType)
            {
                case 0:
                    return true;
                case 1: // Waigua broken
                    // [1] alone is read as [1, -1], meaning any waigua. 0 and other negative IDs
                    // are config errors.
                    int waiguaId = cond2List.Length >= 2 ? cond2List[1] : -1;
                    if (waiguaId <= 0)
                    {
                        if (waiguaId == -1)
                        {
                            satisfied = m_anyWaiGuaBroken;
                        }
                        else
                        {
                            error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond2[1]={waiguaId} invalid. " +
                                $"For waiGua condition, use -1 (any) or a positive waiGua ID.";
                            return false;
                        }
                    }
                    else
                    {
                        satisfied = m_brokenWaiGuaIds.Contains(waiguaId);
                    }
                    return true;
                case 2: // Main AI reaches specified phase
                    if (cond2List.Length != 2)
                    {
                        error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond2 invalid format for owner phase condition. " +
                            $"Expected [2, stageNo].";
                        return false;
                    }

                    // stageNo counts from 1 and phase indexes from 0. For example, [2, 2] is met
                    // once the owner's CurrentPhaseIndex is 1 or more.
                    int requiredStage = cond2List[1];
                    if (requiredStage < 1)
                    {
                        error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond2[1]={requiredStage} invalid. " +
                            $"For owner phase condition, stageNo must be >= 1.";
                        return false;
                    }

                    TrueSync.MonsterData ownerMonster = m_monsterData?.m_pOwnerData as TrueSync.MonsterData;
                    MonsterAIPhaseCtrl ownerPhaseCtrl = ownerMonster?.m_phaseCtrl;
                    // When the owner is not a MonsterData, or has no phase controller, the
                    // condition stays unmet rather than becoming an error.
                    if (ownerPhaseCtrl == null)
                    {
                        satisfied = false;
                        return true;
                    }

                    satisfied = ownerPhaseCtrl.CurrentPhaseIndex >= requiredStage - 1;
                    return true;
                default:
                    error = $"AI {aiCfg.m_nKey} m_szPhaseEnterCond2 unknown type {condType}. " +
                        $"Only 0 (none), 1 (waiGua broken), and 2 (owner phase entered) supported.";
                    return false;
            }
        }

        /// <summary>
        /// Linear search; a null list never contains the skill.
        /// </summary>
        private bool IsSkillInList(int skillId, int[] skillList)
        {
            if (skillList == null) return false;
            for (int i = 0; i < skillList.Length; i++)
            {
                if (skillList[i] == skillId) return true;
            }
            return false;
        }

        // ================================================================
        // HP Lock
        // ================================================================

        private void ApplyPhaseLock(int hpPercent)
        {
            long maxHp = m_monsterData.m_pAttr.m_nMaxHp;
            if (hpPercent >= 0 && hpPercent <= 99)
            {
                if (hpPercent == 0)
                {
                    GHLog.Error($"[MonsterAIPhase] HP threshold is 0 with lock enabled, " +
                        $"disabling HP lock to avoid conflict with death. " +
                        $"monsterId:{m_monsterData.m_nCfgID}, netId:{m_monsterData.m_nLockId}");
                    m_isHpLocked = false;
                    return;
                }
                m_lockHpValue = maxHp * (long)hpPercent / 100;
                m_isHpLocked = true;
            }
            else
            {
                m_lockHpValue = m_monsterData.m_pAttr.m_nHp;
                m_isHpLocked = true;
            }
        }

        /// <summary>
        /// Called when the phase becomes Active and from MarkPhaseFailed; StopForDeath clears the
        /// same fields directly.
        /// </summary>
        private void ReleasePhaseLock()
        {
            if (m_isHpLocked)
            {
                m_isHpLocked = false;
                m_lockHpValue = 0;
            }
        }

        /// <summary>
        /// Detect HP/armor thresholds BEFORE damage is applied.
        /// - Already locked: clamp damage so HP does not drop below the locked value.
        /// - Damage crosses the next phase's HP or armor threshold: trigger the phase switch
        ///   (when both are configured, both must be met after the damage) and clamp damage
        ///   to the locked value if HP lock is enabled.
        /// - No threshold crossed but all configured conditions are already met: trigger the phase.
        /// </summary>
        public void TryClampDamage(TargetableObjectData pTagData, ref DamageInfo_C damageInfo)
        {
            if (m_state == PhaseState.Stopped || m_state == PhaseState.Failed)
                return;
            // The initial enter skill would overwrite a switch started now; DetectNextPhase catches up later.
            if (m_initialEnterSkillPending)
                return;

            long curHp = m_monsterData.m_pAttr.m_nHp;
            long curArmor = m_monsterData.m_pAttr.m_nArmor;

            // While a switch holds the lock, hits are only clamped; no new phase can be detected
            // until the lock is released.
            if (m_isHpLocked)
            {
                // Already locked: stop at locked HP
                ApplyLockClamp(ref damageInfo, curHp);
                return;
            }

            // Check if we're about to cross into a new phase
            if (m_currentPhaseIndex + 1 >= m_phaseAIList.Length)
                return;
            if (m_phaseTriggered[m_currentPhaseIndex + 1])
                return;
            if (!IsPhaseCooldownReady())
                return;

            int nextPhaseIndex = m_currentPhaseIndex + 1;
            int nextAIId = m_phaseAIList[nextPhaseIndex];
            DRCPNAI nextAICfg = DRCPNAI.GetConfig(nextAIId);
            if (nextAICfg == null) return;

            if (!TryGetPhaseCond(nextAICfg, out int hpPercent, out int armorPercent, out string error))
            {
                MarkPhaseFailed(error);
                return;
            }

            if (!TryGetCond2State(nextAICfg, out bool cond2Satisfied, out string cond2Error))
            {
                MarkPhaseFailed(cond2Error);
                return;
            }
            
            // An unmet condition 2 blocks damage-driven triggers too. Phases that use only
            // condition 2 fall through to the check below and are left to DetectNextPhase.
            if (HasPhaseEnterCond2(nextAICfg) && !cond2Satisfied)
                return;

            bool hasHpCond = hpPercent >= 0 && hpPercent <= 99;
            bool hasArmorCond = armorPercent >= 0 && armorPercent <= 99;
            
            if (!hasHpCond && !hasArmorCond)
                return;

            long maxHp = m_monsterData.m_pAttr.m_nMaxHp;
            long maxArmor = m_monsterData.m_pAttr.m_nMaxArmor;
            
            if (hasHpCond && maxHp <= 0)
            {
                MarkPhaseFailed($"HP condition valid but max HP <= 0 for monster {m_monsterData.m_nCfgID}");
                return;
            }
            if (hasArmorCond && maxArmor <= 0)
            {
                MarkPhaseFailed($"Armor condition valid but max armor <= 0 for monster {m_monsterData.m_nCfgID}");
                return;
            }

            // Does this damage cross the HP threshold?
            bool hpCrossing = false;
            if (hasHpCond)
            {
                long hpThreshold = maxHp * (long)hpPercent / 100;
                // The hit must take HP from above the threshold to at or below it. Example:
                // threshold 1500, current HP 1600 and 200 damage leave 1400, so the threshold is
                // crossed.
                if (curHp > hpThreshold && curHp - damageInfo.damage <= hpThreshold)
                {
                    hpCrossing = true;
                }
            }
            
            // Does this damage cross the armor threshold (or clear the armor)?
            bool armorCrossing = false;
            if (hasArmorCond)
            {
                long armorThreshold = maxArmor * (long)armorPercent / 100;
                if (curArmor > armorThreshold && curArmor - damageInfo.armor <= armorThreshold)
                {
                    armorCrossing = true;
                }
                else if (curArmor > armorThreshold && damageInfo.armor >= curArmor)
                {
                    armorCrossing = true;
                }
            }

            // Covers conditions that were already met before this hit, for example because the
            // cooldown held back an earlier trigger. Any hit then triggers the phase, and the lock
            // clamps that hit.
            if (!hpCrossing && !armorCrossing)
            {
                // No threshold crossed: trigger if all configured conditions are already met
                bool hpConditionMet = !hasHpCond || curHp <= maxHp * (long)hpPercent / 100;
                bool armorConditionMet = !hasArmorCond || curArmor <= maxArmor * (long)armorPercent / 100;
                if (hpConditionMet && armorConditionMet)
                {
                    bool lockEnabled = nextAICfg.m_nPhaseLockHp == 1;
                    TriggerPhaseFromDamage(nextPhaseIndex, nextAIId, hpPercent, armorPercent);
                    if (lockEnabled)
                        ApplyLockClamp(ref damageInfo, curHp);
                }
                return;
            }

            // With both thresholds configured, crossing one is not enough: HP and armor must both
            // be at or below their thresholds after this hit.
            if (hasHpCond && hasArmorCond)
            {
                // Both configured: both must be met after damage, and not both already met before
                long hpThreshold = maxHp * (long)hpPercent / 100;
                long armorThreshold = maxArmor * (long)armorPercent / 100;
                bool hpConditionMetAfter = curHp - damageInfo.damage <= hpThreshold;
                bool armorConditionMetAfter = curArmor - damageInfo.armor <= armorThreshold;
                if (!hpConditionMetAfter || !armorConditionMetAfter)
                    return;
                bool hpConditionMetBefore = curHp <= hpThreshold;
                bool armorConditionMetBefore = curArmor <= armorThreshold;
                if (hpConditionMetBefore && armorConditionMetBefore)
                    return;
            }

            // TriggerPhaseFromDamage sets the lock first, so the clamp applies to this same hit.
            // Example: lock 1500, current HP 1600 and 200 damage are cut to 100.
            bool lockOnTrigger = nextAICfg.m_nPhaseLockHp == 1;
            TriggerPhaseFromDamage(nextPhaseIndex, nextAIId, hpPercent, armorPercent);
            if (lockOnTrigger)
                ApplyLockClamp(ref damageInfo, curHp);
        }

        /// <summary>
        /// Allows at most current HP minus the locked value, never less than zero. Example: current
        /// HP 1400 below a lock of 1500 gives an allowance of 0, so the hit deals no HP damage.
        /// </summary>
        private void ApplyLockClamp(ref DamageInfo_C damageInfo, long curHp)
        {
            if (m_isHpLocked)
            {
                long afterHp = curHp - m_lockHpValue;
                if (afterHp < 0) afterHp = 0;
                if (damageInfo.damage > afterHp)
                    damageInfo.damage = afterHp;
            }
        }

        private int GetConfiguredPhaseCooldownSeconds()
        {
            // A missing MonsterAttrInfo gives 0, which means no cooldown.
            int cooldownSeconds = m_monsterData?.m_pMonsterAttrInfo?.GetAIPhaseCooldownSeconds() ?? 0;
            if (cooldownSeconds < 0)
            {
                LogOnce(ref m_hasLoggedCooldownConfigError,
                    $"[MonsterAIPhase] MonsterAttrInfo.m_nAI_CD must be >= 0. monsterId:{m_monsterData?.m_nCfgID}, " +
                    $"netId:{m_monsterData?.m_nLockId}, attrId:{m_monsterData?.m_pMonsterAttrInfo?.m_nAttrID}, value:{cooldownSeconds}. Use 0.");
                return 0;
            }
            return cooldownSeconds;
        }

        private bool IsPhaseCooldownReady()
        {
            // With no cooldown configured, the check always passes; otherwise it compares battle
            // time with the time stored by StartPhaseCooldown.
            return m_phaseCooldownSeconds <= 0 || GetBattleTime() >= m_nextPhaseAllowedTime;
        }

        private void StartPhaseCooldown()
        {
            if (m_phaseCooldownSeconds <= 0)
                return;

            // The last phase has no next transition, so it does not need a fresh cooldown.
            if (m_currentPhaseIndex + 1 >= m_phaseAIList.Length)
                return;

            // Counts from the moment the phase becomes Active, after the enter skill, not from
            // when the switch was triggered.
            m_nextPhaseAllowedTime = GetBattleTime() + m_phaseCooldownSeconds;
        }

        private float GetBattleTime()
        {
            // Uses the gameplay clock when one exists, falling back to Unity time. The cooldown
            // start and check must use the same source.
            if (m_owner != null && m_owner.m_gamePlay != null)
                return m_owner.m_gamePlay.m_time;
            return Time.time;
        }

        // ================================================================
        // AITree callbacks
        // ================================================================

        /// <summary>
        /// Called when a waiGua (stance) slot is removed.
        /// For phases with m_szPhaseEnterCond2 = {1, id}: specific waiGua must be broken.
        /// For phases with m_szPhaseEnterCond2 = {1, -1}: any waiGua break works.
        /// </summary>
        public void OnWaiGuaBroken(int waiGuaId)
        {
            // The break is still recorded in the Failed state. It is also recorded when not Idle,
            // so a later DetectNextPhase can see it.
            if (m_state == PhaseState.Stopped)
                return;

            if (waiGuaId <= 0)
            {
                GHLog.Error($"[MonsterAIPhase] invalid waiGua broken id:{waiGuaId}. monsterId:{m_monsterData?.m_nCfgID}, " +
                    $"netId:{m_monsterData?.m_nLockId}, phase:{m_currentPhaseIndex}, ai:{GetCurrentAIForLog()}");
                return;
            }

            m_anyWaiGuaBroken = true;
            m_brokenWaiGuaIds.Add(waiGuaId);

            if (m_state == PhaseState.Idle)
            {
                // Checks at once instead of waiting for the next LateUpdate, so a waigua break can
                // start the switch in the same frame.
                DetectNextPhase();
            }
        }

        // ================================================================
        // Cleanup
        // ================================================================

        public void StopForDeath()
        {
            if (m_state == PhaseState.Stopped)
                return;
            m_state = PhaseState.Stopped;
            if (m_owner?.AITree != null)
            {
                m_owner.AITree.PauseSkillSelection(false);
            }
            m_isHpLocked = false;
            m_lockHpValue = 0;
            m_currentEnterSkillId = 0;
            m_initialEnterSkillPending = false;
            ClearPhaseSwitchBuffState();
        }

        private void SetModeState(int phaseIndex)
        {
            try
            {
                // ModeState is set to the phase index, so the animator sees 0 for the first phase,
                // 1 for the second, and so on. Any problem is logged only once per controller.
                Animator animator = m_owner?.MonserCtr?.animator;
                if (animator == null)
                {
                    LogOnce(ref m_hasLoggedAnimatorError,
                        $"[MonsterAIPhase] Animator not found for monster {m_monsterData.m_nCfgID}, cannot set ModeState.");
                    return;
                }
                animator.SetInteger("ModeState", phaseIndex);
            }
            catch (Exception)
            {
                LogOnce(ref m_hasLoggedAnimatorError,
                    $"[MonsterAIPhase] Failed to set ModeState={phaseIndex}. Animator may be missing 'ModeState' int parameter. " +
                    $"monsterId:{m_monsterData.m_nCfgID}");
            }
        }

        // ================================================================
        // Error handling & logging
        // ================================================================

        private void MarkPhaseFailed(string reason)
        {
            // Order: stop the initial-skill retry, settle the tracked switch buffs, then set
            // Failed before releasing the lock and resuming the AI. The log shows the phase
            // counting from 1.
            m_initialEnterSkillPending = false;
            CompletePhaseSwitchBuff("phase failed", GetCurrentAIForLog(), m_currentEnterSkillId);
            m_state = PhaseState.Failed;
            ReleasePhaseLock();
            if (m_owner?.AITree != null)
            {
                m_owner.AITree.PauseSkillSelection(false);
                m_owner.AITree.pauseAI(false, false, false);
            }
            GHLog.Error($"[MonsterAIPhase] phase failed. monsterId:{m_monsterData.m_nCfgID}, netId:{m_monsterData.m_nLockId}, " +
                $"phase:{m_currentPhaseIndex + 1}, ai:{GetCurrentAIForLog()}, reason:{reason}");
        }

        private void LogPhase(string msg)
        {
        }

        private void LogEnterSkill(string stage, int ai, int skillId, string reason = null)
        {
            // Only the failed stage writes a log; start and finish calls write nothing.
            if (stage == "failed")
            {
                GHLog.Error($"[MonsterAIPhase] enter skill failed. monsterId:{m_monsterData.m_nCfgID}, netId:{m_monsterData.m_nLockId}, " +
                    $"ai:{ai}, skillId:{skillId}, reason:{reason}");
            }
        }

        private int GetCurrentAIForLog()
        {
            return m_currentPhaseIndex < m_phaseAIList.Length
                ? m_phaseAIList[m_currentPhaseIndex]
                : 0;
        }

        /// <summary>
        /// Each flag covers one kind of error, so repeated errors of that kind, every frame, write
        /// a single log line.
        /// </summary>
        private void LogOnce(ref bool flag, string msg)
        {
            if (!flag)
            {
                flag = true;
                GHLog.Error(msg);
            }
        }
    }
}
