/*
 * Twining action leaf. On entry it attaches the twining effect, then runs until its own elapsed
 * time reaches TwiningTime. On exit, finished or not, it clears the twining flag and time and
 * removes the effect.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    // 缠绕表现
    public class NOD_TwiningAction : BTActionLeaf
    {
        float _currentTwingingTime;

        protected override void OnEnter(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            _currentTwingingTime = 0;
            behaviorData.Self.AddEffect("eff_bf_chanrao");
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            // Counts Unity's frame time, not the behavior data's DeltaTime. The limit is re-read
            // each tick, so a longer twining applied meanwhile extends the hold.
            _currentTwingingTime += Time.deltaTime;
            return _currentTwingingTime < behaviorData.TwiningTime
                       ? BTWorkingStatus.Running
                       : BTWorkingStatus.Success;
        }

        protected override void OnExit(BTWorkingData wData, int runningStatus)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            behaviorData.SetTwining(false, 0);
            behaviorData.Self.RemoveEffect("eff_bf_chanrao");
        }
    }
}
