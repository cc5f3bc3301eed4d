/*
 * Hashes animator parameter names once, when the class is first used, so callers can set and read
 * parameters by int instead of hashing strings each time.
 */
using UnityEngine;

public static class MtActName
{
    public static int SpeedX = Animator.StringToHash("SpeedX");
    public static int SpeedY = Animator.StringToHash("SpeedY");

    public static int JumpState = Animator.StringToHash("Jump");

    public static int DeadType = Animator.StringToHash("DeadType");
    public static int FallType = Animator.StringToHash("FallType");

    public static int hitType = Animator.StringToHash("hitType");
    public static int HitTrigger = Animator.StringToHash("HitTrigger");

    public static int SpecialMove = Animator.StringToHash("SpecialMove");

    /// <summary>
    /// Field names and hashed strings differ here: UseItme hashes SkillAniIndex, and HealthPercent
    /// below hashes HP.
    /// </summary>
    public static int UseItme = Animator.StringToHash("SkillAniIndex");

    public static int SpeedMult = Animator.StringToHash("SpeedMult");

    public static int XingTai = Animator.StringToHash("XingTai");

    public static int Turn = Animator.StringToHash("Turn");

    public static int BreakSkill = Animator.StringToHash("BreakSkill");
    public static int HealthPercent = Animator.StringToHash("HP");

    public static int Born = Animator.StringToHash("Born");

}
