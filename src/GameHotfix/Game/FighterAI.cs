/*
 * Behaviour-tree action leaves that drive a fighter through idle, death, knock-back, flash,
 * monster idle and walking. Each leaf gets the fighter and its state from FighterBehaviorData.
 * OnEnter does the setup, OnExecute returns Running until the action is done, and where OnExit
 * exists it resets the fighter's state. A y of -4.2 is used as the lowest point fighters are moved
 * to. Idle timing uses the tree's DeltaTime, while the other leaves read Time.deltaTime directly.
 */
using UnityEngine;
using GameInit.Init;
using GameHotfix.Framework;
using GameInit.Framework;
using Cysharp.Threading.Tasks;

namespace GameHotfix.Game
{
    public class NOD_IdleAction : BTActionLeaf
    {
        /// <summary>
        /// Reset to 0.1 seconds on every entry, so each idle pass waits briefly before searching
        /// for a target.
        /// </summary>
        private float _attackInterval;

        protected override void OnEnter(BTWorkingData wData)
        {
            base.OnEnter(wData);
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            fbData.Self.PlayAction(ActionName.Idle);
            _attackInterval = 0.1f;
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            _attackInterval -= fbData.DeltaTime;
            // With 0.05-second frames, the first tick leaves 0.05 and stays Running; the second
            // reaches 0, runs the search and succeeds.
            if (_attackInterval >= 0.001f)
            {
                return RunningStatus.Running;
            }
            //找目标
            fbData.Self.SearchAttackTarget();
            return RunningStatus.Success;
        }
    }

    public class NOD_DeathAction : BTActionLeaf
    {
        private float _intervalTime;

        protected override void OnEnter(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            // Animation is unpaused here in case a knock-back had frozen it when the fighter died.
            fbData.Self.PauseAnimation(false);
            fbData.Self.PlayAction(ActionName.Death);
            _intervalTime = 0.2f;
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            _intervalTime -= Time.deltaTime;
            // Lets about 0.2 seconds of the death animation play before the unit is removed.
            if (_intervalTime > 0.01f) return RunningStatus.Running;

            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            fbData.Self.RemoveByDeath();
            // Keeps returning Running even after RemoveByDeath, so this node never reports
            // completion.
            return RunningStatus.Running;
        }
    }

    public class NOD_HitBackAction : BTActionLeaf
    {
        private Vector3 _moveDirection;
        private float _targetX;
        private float _targetY;

        protected override void OnEnter(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            // The knock-back target is the current position plus the offsets stored in fbData.
            _targetX = fbData.Self.Pos.x + fbData.HitBackX;
            _targetY = fbData.Self.Pos.y + fbData.HitBackY;
            var targetPos = new Vector3(_targetX, _targetY, 0);
            _moveDirection = Vector3MathUtils.GetDirection2D(targetPos, fbData.Self.Pos);
            fbData.Self.PauseAnimation(true);
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            // When both offsets are zero the direction is near zero, and the leaf succeeds at once
            // without moving.
            if (_moveDirection.sqrMagnitude <= 0.001f) return RunningStatus.Success;

            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            //击飞核心逻辑
            float move_sum = fbData.HitBackSpeed * Time.deltaTime;
            fbData.Self.SetPos(fbData.Self.Pos + _moveDirection * move_sum);
            // Multiplying both sides by the direction sign lets one < test work for moving
            // either way.
            int xDir = _moveDirection.x > 0 ? 1 : -1;
            int yDir = _moveDirection.y > 0 ? 1 : -1;
            // When one offset is zero only the other axis is tested. For an offset of (0, 2)
            // starting at y 1, the leaf runs while y < 3. With both axes moving it stops as soon
            // as either axis reaches its target.
            if (fbData.HitBackX == 0)
            {
                return fbData.Self.Pos.y * yDir < _targetY * yDir ? RunningStatus.Running : RunningStatus.Success;
            }
            else if (fbData.HitBackY == 0)
            {
                return fbData.Self.Pos.x * xDir < _targetX * xDir ? RunningStatus.Running : RunningStatus.Success;
            }
            else
            {
                return fbData.Self.Pos.y * yDir < _targetY * yDir && fbData.Self.Pos.x * xDir < _targetX * xDir ?
                    RunningStatus.Running : RunningStatus.Success;
            }
        }

        protected override void OnExit(BTWorkingData wData, int runningStatus)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            // Clears the knock-back state in fbData and resumes the animation that OnEnter froze.
            fbData.SetHitBack(false, 0, 0, 20);
            fbData.Self.PauseAnimation(false);
        }
    }

    public class NOD_FlashAction : BTActionLeaf
    {
        private Vector3 _flashTargetPos = Vector3.zero;
        private float _interval;

        protected override void OnEnter(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            // 设置不可见，1s后移动到目标地点再次可见
            fbData.Self.UnitTransform.gameObject.SetActive(false);
            // The unit stays hidden for one second, counted down in OnExecute.
            _interval = 1;

            float newY = fbData.Self.Pos.y - fbData.FlashDist;
            // The landing point is clamped at -4.2: from y -3 with FlashDist 2, the target becomes
            // -4.2 rather than -5.
            newY = Mathf.Max(newY, -4.2f);
            _flashTargetPos.Set(fbData.Self.Pos.x, newY, fbData.Self.Pos.z);
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            _interval -= Time.deltaTime;
            // Only the waiting happens here; the actual jump is done in OnExit.
            return _interval < 0.001f ? RunningStatus.Success : RunningStatus.Running;
        }

        protected override void OnExit(BTWorkingData wData, int runningStatus)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            // The unit is moved before it is shown again, so it reappears at the new spot.
            fbData.Self.SetPos(_flashTargetPos);
            fbData.Self.UnitTransform.gameObject.SetActive(true);
            fbData.SetFlash(false, 0);
        }
    }

    public class NOD_MonsterIdleAction : BTActionLeaf
    {
        /// <summary>
        /// Overrides only OnEnter: it starts a move straight down to y -4.2, keeping the current x.
        /// </summary>
        protected override void OnEnter(BTWorkingData wData)
        {
            base.OnEnter(wData);
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            Vector3 targetPos = new Vector3(fbData.Self.Pos.x, -4.2f, 0);
            fbData.StartMove(targetPos);
        }
    }

    /// <summary>
    /// 移动行为, 缺少转向行为
    /// </summary>
    public class NOD_MoveAction : BTActionLeaf
    {
        private Vector3 _moveDirection;
        private float _searchInterval;

        protected override void OnEnter(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            fbData.Self.PlayAction(ActionName.Move);
            // The direction is fixed once on entry and reused every tick.
            _moveDirection = Vector3MathUtils.GetDirection2D(fbData.TargetPos, fbData.Self.Pos);
            _searchInterval = 0.5f;
        }

        protected override int OnExecute(BTWorkingData wData)
        {
            FighterBehaviorData fbData = wData.As<FighterBehaviorData>();
            fbData.Self.Move(_moveDirection * fbData.SelfData.MoveSpeed);
            // While at or above -4.2 the fighter keeps walking and searches every 0.5 seconds,
            // succeeding as soon as a target is found. Once it drops below -4.2 it stops and
            // succeeds.
            if (fbData.Self.Pos.y >= -4.2f)
            {
                _searchInterval -= UnityEngine.Time.deltaTime;
                if (_searchInterval <= 0)
                {
                    _searchInterval = 0.5f;
                    // 每次执行时都找目标
                    fbData.Self.SearchAttackTarget();
                    if (fbData.TargetFighter != null)
                    {
                        fbData.Self.StopMove();
                        return RunningStatus.Success;
                    }
                }
                return RunningStatus.Running;
            }
            fbData.Self.StopMove();
            return RunningStatus.Success;
        }
    }
}
