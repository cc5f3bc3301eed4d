/*
 * Holds per-fighter state shared by behavior-tree conditions and action nodes. Buff and movement
 * code set flags here, conditions read them, and the stun and twining nodes clear theirs on exit.
 * Turning on hit-back, stun or twining is refused while the fighter is immune to debuffs, but
 * turning them off still goes through.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 战斗者行为树数据
    /// </summary>
    public class FighterBehaviorData : BTWorkingData
    {
        /// <summary>
        /// 每帧的时间
        /// </summary>
        public float DeltaTime;

        /// <summary>
        ///  战斗者自身
        /// </summary>
        public FighterUnit Self { get; }

        /// <summary>
        /// 自身数据
        /// </summary>
        public FighterDataBase SelfData { get; }

        public FighterUnit TargetFighter { get; private set; } //目标数据

        public Vector3 TargetPos { get; private set; } //目标位置

        public bool IsMoving { get; private set; } //是否正在移动

        public void StartMove(Vector3 targetPos)
        {
            TargetPos = targetPos;
            IsMoving = true;
        }

        public void StopMove()
        {
            TargetPos = Vector3.zero;
            IsMoving = false;
        }

        public void SetTarget(FighterUnit target)
        {
            TargetFighter = target;
        }

        public FighterBehaviorData(FighterUnit unit)
        {
            Self = unit;
            // Looked up once and reused for the immunity checks and for flash invincibility.
            SelfData = Self.GetUnitData<FighterDataBase>();
        }

        #region 死亡

        public bool IsDeath { get; private set; }
        internal void SetDeath() => IsDeath = true;
        internal void Relive() => IsDeath = false;

        #endregion

        #region 击退效果

        public bool IsHitBack { get; private set; }

        public float HitBackX { get; private set; }
        public float HitBackY { get; private set; }
        public float HitBackSpeed { get; private set; }

        public void SetHitBack(bool value, float x, float y, float spd = 20)
        {
            if (SelfData.IsImmunityDeBuff && value) return;
            IsHitBack = value;
            HitBackX = x;
            HitBackY = y;
            HitBackSpeed = spd;
        }

        #endregion

        #region 眩晕效果

        public bool IsVertigo { get; private set; }

        public float VertigoTime { get; private set; }

        public void SetVertigo(bool value, float time)
        {
            if (SelfData.IsImmunityDeBuff && value) return;
            // A new stun never shortens a running one: with 2 seconds set, a 1.5-second stun
            // leaves VertigoTime at 2. Clearing stores the given time directly, which is how the
            // stun node resets it to 0.
            VertigoTime = value ? Mathf.Max(time, VertigoTime) : time;
            IsVertigo = value;
        }

        #endregion

        #region 缠绕效果

        public bool IsTwining { get; private set; }

        public float TwiningTime { get; private set; }

        public void SetTwining(bool value, float time)
        {
            if (SelfData.IsImmunityDeBuff && value) return;
            // Follows the same rule as the stun: the longer time wins while the flag is on, and
            // the twining node's exit resets the time to 0.
            TwiningTime = value ? Mathf.Max(time, TwiningTime) : time;
            IsTwining = value;
        }

        #endregion

        #region 突进效果

        public bool IsFlash { get; private set; }

        public float FlashDist { get; private set; }

        public void SetFlash(bool value, float dist = 0)
        {
            FlashDist = dist;
            // Flash has no immunity check and ties invincibility to its flag, so ending a flash
            // also ends invincibility.
            SelfData.SetInvincible(value);
            IsFlash = value;
        }

        #endregion
    }
}
