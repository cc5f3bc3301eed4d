/*
 * Stun action leaf. On entry it freezes the fighter's animation and shows the stun effect, then
 * holds until the elapsed time reaches VertigoTime. On exit it clears the stun and its time,
 * resumes animation and removes the effect.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 眩晕表现
    /// </summary>
    public class NOD_VertigoAction : BTActionLeaf
    {
        float _currentVertigoTime;

        protected override void OnEnter(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            behaviorData.Self.PauseAnimation(true);
            _currentVertigoTime = 0;
            behaviorData.Self.AddEffect("eff_gj_fx_dianwang_yun");
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            _currentVertigoTime += Time.deltaTime;
            // Elapsed time counts from entry, so VertigoTime is the total stun length, and a
            // longer stun applied mid-way extends the hold.
            return _currentVertigoTime < behaviorData.VertigoTime ? BTWorkingStatus.Running : BTWorkingStatus.Success;
        }

        protected override void OnExit(BTWorkingData wData, int runningStatus)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            behaviorData.SetVertigo(false, 0);
            behaviorData.Self.PauseAnimation(false);
            behaviorData.Self.RemoveEffect("eff_gj_fx_dianwang_yun");
        }
    }
}
