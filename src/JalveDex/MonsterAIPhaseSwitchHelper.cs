/*
 * Switches a live monster to another AI phase without letting it act on half-replaced data. Skill
 * selection is paused while the target config is copied into MonsterData and the skills are
 * rebuilt. The new data reaches the AI tree only after one frame. The monster can be destroyed or
 * killed during either await, so its validity is checked again after each one, and every failure
 * is returned as false rather than thrown.
 */
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using TrueSync;
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// Monster AI phase-switch helper.
    /// Async path:
    /// 1) Remove old skill base
    /// 2) Switch AI and reload skill + AI cfg
    /// 3) Apply AI data to the monster once the monster is still valid
    /// </summary>
    public static class MonsterAIPhaseSwitchHelper
    {
        public static async UniTask<bool> ChangeAIAsync(
            Monster owner,
            MonsterData data,
            int nextAIId,
            DRCPNAI nextAICfg,
            bool pauseAfterSwitch = false)
        {
            if (owner == null || data == null || nextAICfg == null)
            {
                Debug.LogError(
                    $"[MonsterAIPhase] ChangeAIAsync invalid params. owner={owner != null}, data={data != null}, cfg={nextAICfg != null}");
                return false;
            }

            // A target AI with no skills is refused before anything is changed, so the monster
            // keeps its current phase.
            if (nextAICfg.m_szSkill_ID_List == null || nextAICfg.m_szSkill_ID_List.Length == 0)
            {
                Debug.LogError($"[MonsterAIPhase] Target AI {nextAIId} m_szSkill_ID_List is empty.");
                return false;
            }

            data.RemovOldSkillBase();
            await UniTask.CompletedTask;

            if (owner == null || data == null)
                return false;

            if (Fun.IsDestroy(owner) || Fun.IsDeath(owner))
                return false;

            if (owner.AITree == null)
            {
                Debug.LogError($"[MonsterAIPhase] ChangeAIAsync: AITree is null after await. nextAI={nextAIId}");
                return false;
            }

            try
            {
                owner.AITree.OnChangeAI(nextAIId, AIAttackType.none);
                // From here on, an early return or a caught exception leaves skill selection
                // paused. Only the success path with pauseAfterSwitch false unpauses it.
                owner.AITree.PauseSkillSelection(true);

                data.MonsterAICfgData = nextAICfg;
                data.m_AIUseSkillDict = nextAICfg.m_AIUseSkillDict;
                data.m_szSkill_ID_List = nextAICfg.m_szSkill_ID_List;
                data.OnInitSkillData(nextAICfg.m_szSkill_ID_List.ToList(), true);

                // Waits one frame after the skill data is reinitialized, before handing it to the
                // AI tree.
                await UniTask.DelayFrame(1);

                if (owner == null || data == null)
                    return false;

                if (Fun.IsDestroy(owner) || Fun.IsDeath(owner))
                    return false;

                if (owner.AITree == null)
                {
                    Debug.LogError($"[MonsterAIPhase] ChangeAIAsync: AITree is null after skill init await. nextAI={nextAIId}");
                    return false;
                }

                owner.AITree.OnSetMonsterAIData(data.MonsterCfgData, data.MonsterAICfgData, data.m_AIUseSkillDict);

                // When pauseAfterSwitch is true, the caller is left to unpause both skill
                // selection and the AI.
                if (!pauseAfterSwitch)
                {
                    owner.AITree.PauseSkillSelection(false);
                    owner.AITree.pauseAI(false, false, false);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(
                    $"[MonsterAIPhase] ChangeAIAsync exception during commit. monsterId={data.m_nCfgID}, " +
                    $"nextAI={nextAIId}, ex={ex}");
                return false;
            }

            return true;
        }
    }
}
