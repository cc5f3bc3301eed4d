/*
 * Timed skill action. Start resolves the attacker and arms the damage and duration timers; on the
 * first start it also adds events, initializes, adds effects and plays the cast sound. Each
 * OnUpdate counts the damage timer down to a single OnDamageTrigger, and counts the skill timer
 * down to either the end or, for looping actions, a rerun. A SkillTime of -1 instead re-arms
 * damage after every trigger. Ending calls OnSkillAction and asks SkillActionMgr to dispose all
 * actions under this skill ID; OnDispose also runs OnSkillAction, RemoveEvent and
 * RemoveSkillEffect.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 技能动作基类
    /// </summary>
    public abstract class SkillActionBase : UpdateBase
    {
        /// <summary>
        /// 攻击Id
        /// </summary>
        protected long _attackId;
        protected Vector3 _targetPos;
        protected SkillData _skillData;
        protected FighterUnit _attacker;
        /// <summary>
        /// 是否循环执行
        /// </summary>
        protected bool _isLoop;
        /// <summary>
        /// 伤害时间
        /// </summary>
        protected float _lastDamageTime;
        protected bool _isCheckDamageTime;
        /// <summary>
        /// 技能持续时间
        /// </summary>
        protected float _lastSkillTime;
        /// <summary>
        /// 遮蔽技能音效
        /// </summary>
        protected bool _maskSkillAudio;
        /// <summary>
        /// 增减Buff
        /// </summary>
        protected Vector3 _buffs;

    protected SkillActionBase(SkillData data)
        {
            _skillData = data;
        }

        protected virtual void PlaySkillSound()
        {
            if (string.IsNullOrEmpty(_skillData.SkillHitAudio)||_maskSkillAudio) return;
            if (_attacker?.FighterData == null || _attacker.FighterData.IsMuteAudio) return;

            SoundManager.Instance.PlaySound(_skillData.SkillHitAudio);
        }

        protected virtual void PlayCastSound()
        {
            if (string.IsNullOrEmpty(_skillData.SkillAudio)||_maskSkillAudio) return;
            if (_attacker?.FighterData == null || _attacker.FighterData.IsMuteAudio) return;
            SoundManager.Instance.PlaySound(_skillData.SkillAudio);
        }

        public void Start(long attackId, Vector3 targetPos = default)
        {
            _attackId = attackId;
            _targetPos = targetPos;
            // A null attacker is allowed here; the first update then ends the action.
            _attacker = BattleManager.Instance.GetFighterByUID(_attackId);

            Run();

            // On a repeat Start, only the attacker and timers are reset, so events and effects are
            // not added twice.
            if (_isInitialed) return;

            AddEvent();

            OnInitialize();
            OnStart();

            AddSkillEffect();

            PlayCastSound();
        }

        protected virtual void Run()
        {
            _lastDamageTime = _skillData.DamageTime;
            _lastSkillTime = _skillData.SkillTime;
            _isCheckDamageTime = true;
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            
            // Ending before the timers run is what lets OnDamageTrigger and DoSkillDamage use
            // _attacker without a null check.
            if (_attacker == null || _attacker.IsDeath)
            {
                SkillActionEnd();
            }
            else
            {
                CheckDamageTime(deltaTime);
                CheckSkillTime(deltaTime);
            }
        }

        private void CheckDamageTime(float deltaTime)
        {
            if (!_isCheckDamageTime) return;

            _lastDamageTime -= deltaTime;
            // The small tolerance lets a countdown that stops just above zero through float
            // rounding still fire this frame.
            if (_lastDamageTime > 0.001f)
            {
                return;
            }

            // Disarming first makes the trigger fire once per arming. Only Run or the SkillTime -1
            // branch re-arms it.
            _isCheckDamageTime = false;
            OnDamageTrigger();
            PlaySkillSound();
        }

        private void CheckSkillTime(float deltaTime)
        {
            if (_skillData == null) return;

            // With SkillTime -1 the action never ends by time. CheckDamageTime runs first in the
            // same update, so right after a trigger this branch re-arms it and damage repeats
            // every DamageTime: 0.5 gives hits at about 0.5, 1.0 and 1.5 seconds.
            if (_skillData.SkillTime == -1) //直接flush伤害落地
            {
                if (_isCheckDamageTime) return;
                _lastDamageTime = _skillData.DamageTime;
                _isCheckDamageTime = true;
            }
            else
            {
                _lastSkillTime -= deltaTime;
                if (_lastSkillTime > 0.0001f) return;
                // A looping action reruns instead of ending. With DamageTime 0.5 and SkillTime 2,
                // it hits at 0.5 s, restarts at 2 s and hits again at 2.5 s.
                if (!_isLoop)
                {
                    SkillActionEnd();
                }
                else
                    Run();
            }
        }

        protected virtual void RemoveEvent()
        {
        }

        protected virtual void AddEvent()
        {
        }

        protected virtual void AddSkillEffect()
        {
        }

        protected virtual void RemoveSkillEffect()
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnDamageTrigger()
        {
        }

        protected virtual void OnSkillAction()
        {
        }

        /// <summary>
        /// Removal goes by skill ID, so every action held under the same ID is disposed, not only
        /// this one.
        /// </summary>
        protected void SkillActionEnd()
        {
            OnSkillAction();
            if (_skillData != null)
            {
                SkillActionMgr.Instance.RemoveSkillAction(_skillData.ID);
            }
        }

        /// <summary>
        /// OnSkillAction runs here even if SkillActionEnd already ran it, so overrides must allow a
        /// second call.
        /// </summary>
        protected override void OnDispose()
        {
            OnSkillAction();
            RemoveEvent();
            RemoveSkillEffect();
            _skillData = null;
            base.OnDispose();
        }

        /// <summary>
        /// 伤害计算
        /// </summary>
        /// <param name="target"></param>
        protected void DoSkillDamage(FighterUnit target)
        {
            // Control effects and buffs are applied before damage. The skillDamageHitMonster
            // event, which WeaponCrazyHitAction listens for, is raised only for monsters.
            if (_skillData.TwiningTime != 0)
            {
                target.BehaviorData.SetTwining(true, _skillData.TwiningTime);
            }

            if (_skillData.VertigoTime != 0)
                target.BehaviorData.SetVertigo(true, _skillData.VertigoTime);

            if (_skillData.HitBackLen != 0)
            {
                SetHitBack(target, _skillData);
            }

            if (_skillData.Buffs != null)
                DataModelBase<BattleModel>.Instance.AddBuff(_skillData.Buffs, _attackId, target.FighterData.UnitUid);

            target.DoDamage(_attacker.FighterData.CalcAttackDamage(target.FighterData, _skillData));

            if (target.UnitType != UnitType.Monster) return;
            
            BattleEvent battleEvent = new BattleEvent("skillDamageHitMonster", target.FighterData.UnitUid)
            {
                Skill = _skillData,
            };
            DataModelBase<BattleModel>.Instance.DispatchEvent(battleEvent);
        }

        protected virtual void SetHitBack(FighterUnit target, SkillData skillData)
        {
            // The default hit-back passes 0 as power and HitBackLen as gravity, taking no
            // direction from the caster.
            target.BehaviorData.SetHitBack(true, 0, _skillData.HitBackLen, 20);
        }
    }
}
