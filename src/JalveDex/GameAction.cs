/*
 * Maps animation names to GameActivity values through a fixed chain of exact string comparisons,
 * falling back to walking for anything unknown. ActionController offers two ActionExecute entry
 * points, each taking an action id and a resume flag.
 */
using UnityEngine;

namespace JalveDex
{
    /// <summary>
    /// Members take consecutive implicit values from 0, so inserting one shifts every later value.
    /// </summary>
    public enum GameActivity
    {
        kInitial_Activity = 0,
        kIdle_Activity,
        kDying_Activity,
        kWalking_Activity,
        kHeadBobble_Activity,
        kJumping_Activity,
        kFallingDown_Activity,
        kCrouching_Activity,
        kStanding_Up_Activity,
        kLyingDown_Activity,
        kLyingDownIdle_Activity,
        kLyingDownStop_Activity,
        kSwimming_Activity,
        kTreadWater_Activity,
        kRunning_Activity,
        kSprinting_Activity,
        kFullStop_Activity,
        kPlayerInjured_Activity,
        kPlayerCry_Activity,
        kPlayerLookAround_Activity,
        kPlayerAttackMelee_Activity,
        kPlayerReactionOfProcess_Activity,
        kPlayerReactionOfFoot_Activity,
        kPlayerReactionOfFoot_Injured_Activity,
        kPlayerVictory_Activity,
        kPlayerPointTo_Activity,
        kPlayerAmbush_Activity,
        kPlayerCrouchScout_Activity,
        kMotionOfInfantry_Activity,
        kPowerSuit_Activity,
        kLoadingBullet_Activity,
        /// <summary>
        /// kCountOfJobActivity is 31, the number of activities declared before it, since their
        /// implicit values run from 0 to 30.
        /// </summary>
        kCountOfJobActivity,
    }

    public class GameAction
    {

        /// <summary>
        /// The name is compared as given, without trimming or changing case.
        /// </summary>
        public static GameActivity FindActivityIDFromName(string szName)
        {
            // This default means null, empty, misspelled or differently cased names all become
            // kWalking_Activity, the same as walk; for example Run yields walking because matching
            // is case-sensitive.
            GameActivity nRet = GameActivity.kWalking_Activity;

            // Basic movement names are lower case and the Player names are PascalCase, exactly as
            // written in each comparison; the first equal string decides the result.
            if (szName == "idle")
            {
                nRet = GameActivity.kIdle_Activity;
            }
            else if (szName == "dying")
            {
                nRet = GameActivity.kDying_Activity;
            }
            else if (szName == "walk")
            {
                nRet = GameActivity.kWalking_Activity;
            }
            else if (szName == "run")
            {
                nRet = GameActivity.kRunning_Activity;
            }
            else if (szName == "jump")
            {
                nRet = GameActivity.kJumping_Activity;
            }
            else if (szName == "fallingdown")
            {
                nRet = GameActivity.kFallingDown_Activity;
            }
            else if (szName == "crouching")
            {
                nRet = GameActivity.kCrouching_Activity;
            }
            else if (szName == "lievedown")
            {
                // lievedown maps to kStanding_Up_Activity, not to a lying-down activity.
                nRet = GameActivity.kStanding_Up_Activity;
            }
            else if (szName == "lyingdown")
            {
                nRet = GameActivity.kLyingDown_Activity;
            }
            else if (szName == "lyingdownidle")
            {
                nRet = GameActivity.kLyingDownIdle_Activity;
            }
            else if (szName == "swim")
            {
                nRet = GameActivity.kSwimming_Activity;
            }
            else if (szName == "tread")
            {
                nRet = GameActivity.kTreadWater_Activity;
            }
            else if (szName == "doublerun")
            {
                // doublerun selects sprinting.
                nRet = GameActivity.kSprinting_Activity;
            }
            else if (szName == "PlayerInjured")
            {
                nRet = GameActivity.kPlayerInjured_Activity;
            }
            else if (szName == "PlayerCry")
            {
                nRet = GameActivity.kPlayerCry_Activity;
            }
            else if (szName == "PlayerLookAround")
            {
                nRet = GameActivity.kPlayerLookAround_Activity;
            }
            else if (szName == "PlayerAttackMelee")
            {
                nRet = GameActivity.kPlayerAttackMelee_Activity;
            }
            else if (szName == "PlayerReactionOfProcess")
            {
                nRet = GameActivity.kPlayerReactionOfProcess_Activity;
            }
            else if (szName == "PlayerReactionOfFoot")
            {
                nRet = GameActivity.kPlayerReactionOfFoot_Activity;
            }
            else if (szName == "PlayerWin01")
            {
                // PlayerWin01, Point1 and moving map to activities whose names differ from these
                // strings.
                nRet = GameActivity.kPlayerVictory_Activity;
            }
            else if (szName == "Point1")
            {
                nRet = GameActivity.kPlayerPointTo_Activity;
            }
            else if (szName == "moving")
            {
                nRet = GameActivity.kMotionOfInfantry_Activity;
            }

            // Activities such as kHeadBobble_Activity, kLyingDownStop_Activity,
            // kFullStop_Activity, kPlayerAmbush_Activity and kLoadingBullet_Activity have no name
            // above, so this method never returns them.
            return nRet;
        }
    }

    /// <summary>
    /// 动画处理
    /// </summary>
    public class ActionController
    {
        /// <summary>
        /// 老的输入口
        /// </summary>
        public void ActionExecute(int actionID, bool resume = false)
        {
        }

        /// <summary>
        /// 新的输入接口
        /// </summary>
        /// <param name="actionID"></param>
        /// <param name="resume"></param>
        public void ActionExecute2(int actionID, bool resume = false)
        {

        }
    }
}
