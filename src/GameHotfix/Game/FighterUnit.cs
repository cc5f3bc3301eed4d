/*
 * Abstract base for combat units. Once the model loads, it fetches a Spine animation component and
 * PrepareData builds the behaviour data, the effect and buff collections, and the behaviour tree.
 * Each frame runs the tree and then every buff action before the base update. Damage checks
 * invincibility and triggers OnDeath once HP reaches zero. Effects are kept one per name and
 * remove themselves when they time out. Dispose tears down the buffs, animation, tree, behaviour
 * data and effects in turn.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Init;
using Spine.Unity;
using UnityEngine;
using GameLogger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public abstract class FighterUnit:UnitBase
    {
        /// <summary>
        /// Set in PrepareData. While it is null, the unit counts as dead and damage is ignored.
        /// </summary>
        public FighterDataBase FighterData { get; private set; }

        public FighterBehaviorData BehaviorData { get; private set; }
        
        /// <summary>
        /// Null until PrepareData, so OnUpdate skips the tree before the model loads.
        /// </summary>
        protected BTAction _behaviorTree;

        protected SkeletonAnimation _skeletonAnimation;

        public bool IsHide { get; private set; }

        protected FighterUnit(UnitType type) : base(type)
        {
        }

        /// <summary>
        /// Without a SkeletonAnimation it logs and returns without PrepareData, leaving the unit
        /// without data.
        /// </summary>
        protected override async UniTask OnUnitModelLoaded()
        {
            _skeletonAnimation = _modelResObject.GetComponent<SkeletonAnimation>();
            if (_skeletonAnimation == null)
            {
                GameLogger.LogError("FighterUnit.OnUnitModelLoaded() => 战斗对象找不到动画组件");
                return;
            }
            
            PrepareData();
        }

        /// <summary>
        /// Creates fresh effect and buff collections each call. Hero calls this from its own
        /// model-loaded override.
        /// </summary>
        protected void PrepareData()
        {
            FighterData = GetUnitData<FighterDataBase>();
            BehaviorData = new FighterBehaviorData(this);
            _allEffects = new Dictionary<string, Effect>();
            _dictBuffActionsList = new List<BuffActionBase>();
            
            _behaviorTree = BehaviourFactory.CreateBehaviorTree(this);
        }

        /// <summary>
        /// moveSpeed is in units per second and is scaled by Time.deltaTime, not by the frame
        /// delta.
        /// </summary>
        public void Move(Vector3 moveSpeed)
        {
            Pos += moveSpeed * Time.deltaTime;
            SetPos(Pos);
        }
        
        protected override void OnUpdate(float deltaTime)
        {
            if (_behaviorTree != null)
            {
                BehaviorData.DeltaTime = deltaTime;
                // If Evaluate passes, the current behaviour updates; otherwise the tree
                // transitions.
                if (_behaviorTree.Evaluate(BehaviorData))
                    _behaviorTree.Update(BehaviorData);
                else
                    _behaviorTree.Transition(BehaviorData);
            }
            
            if (_dictBuffActionsList != null)
            {
                _index = 0;
                // Count is read on every pass, so a buff action appended during the loop also
                // updates this frame.
                while (_index < _dictBuffActionsList.Count)
                {
                    _dictBuffActionsList[_index].Update(deltaTime);
                    ++_index;
                }
            }

            base.OnUpdate(deltaTime);
        }

        /// <summary>
        /// Game-level pause, kept apart from per-unit animation pauses.
        /// </summary>
        private bool _isPause;
        public void GamePause(bool isPause)
        {
            _isPause = isPause;
            PauseAnimation(isPause);
        }
        
        public void PauseAnimation(bool isPause)
        {
            if (_skeletonAnimation == null)
                return;
            
            if (isPause)
            {
                _skeletonAnimation.enabled = false;
            }
            else
            {
                // Resuming is refused while the game is paused or the unit is stunned or knocked
                // back, so a game pause takes priority.
                if (_isPause || BehaviorData.IsVertigo || BehaviorData.IsHitBack)
                    return;
                
                _skeletonAnimation.enabled = true;
            }
        }

        public virtual void RemoveByDeath()
        {
        
        }
        
        public virtual void StopMove()
        {
            
        }

        public virtual void SearchAttackTarget()
        {
            
        }

        /// <summary>
        /// Stops movement, marks death in the behaviour data, and broadcasts SCENE_UNIT_DEATH with
        /// this unit's data.
        /// </summary>
        protected virtual void OnDeath()
        {
            StopMove();
            BehaviorData?.SetDeath();
            BattleModel.Instance.DispatchEvent(new BattleEvent(BattleEvent.SCENE_UNIT_DEATH, FighterData));
            
        }
        public bool IsDeath
        {
            get
            {
                // A unit with no data, before the model has loaded or after dispose, counts as
                // dead.
                if (FighterData == null || BehaviorData == null)
                    return true;
                
                return BehaviorData.IsDeath;
            }
        }
        
        public virtual void DoDamage(DamageReport report)
        {
            if (FighterData == null)
                return;

            // Invincible units log the hit and lose no HP.
            if (FighterData.IsInvincible)
            {
                GameLogger.LogBlue("uid:" + FighterData.UnitUid + ", 当前是无敌状态，不产生伤害");
                return;
            }
            
            // For example, 30 HP taking 50 damage drops to -20 and triggers OnDeath.
            FighterData.DecCurHp(report.Damage);
            if (!BattleConst.IsMobilePlatform)
            {
                if (report.IsCritical)
                    GameLogger.LogMagenta("uid:" + FighterData.UnitUid + "受到暴击伤害，一共产生了" + report.Damage + "点伤害，剩余血量:" + FighterData.CurHp, false);
                else
                    GameLogger.LogMagenta("uid:" + FighterData.UnitUid + " 受到" + report.Damage + "点伤害，剩余血量:" + FighterData.CurHp, false);
            }

            // HP at or below zero triggers death once; a further hit on a dead unit does not.
            if (FighterData.CurHp <= 0 && !IsDeath)
                OnDeath();
        }
        
        public virtual void PlayAction(ActionName action)
        {            
            string clip = action.ActionNameToClipName();
            // Spine clip names are lower-cased.
            _skeletonAnimation.AnimationName = clip.ToLower();
        }

        public void AddEffect(string effectName, Vector3 offset = default, float scaleX = 1, float scaleY = 1)
        {
            // Unknown effect names and names already attached add nothing, so each name holds at
            // most one effect.
            EffectDef effectDef = Effect.GetEffectDef(effectName);
            if (effectDef == null)
            {
                return;
            }
            if(string.IsNullOrEmpty(effectName))
                return;

            if (_allEffects.ContainsKey(effectName))
            {
                return;
            }

            Effect effect = Effect.CreateEffect(effectName, UnitTransform, offset, true, scaleX, scaleY);
            if (effect == null) return;
            
            // On time-out, the effect is taken out of the dictionary and disposed through
            // RemoveEffect.
            effect.OnEffectTimeOver = RemoveEffect;
            _allEffects.Add(effectName, effect);
        }
        
        void RemoveEffect(Effect effect)
        {
            RemoveEffect(effect.EffectName);
        }

        public void RemoveEffect(string effectName)
        {
            if (string.IsNullOrEmpty(effectName) || _allEffects == null) return;

            // Unknown names are ignored. The entry is removed before the effect is disposed.
            if (!_allEffects.TryGetValue(effectName, out Effect effect)) return;
            
            _allEffects.Remove(effectName);
            effect.Dispose();
        }

        private void RemoveAllEffect()
        {
            if (_allEffects == null) return;
            
            foreach (var kv in _allEffects)
            {
                kv.Value.Dispose();
            }
            _allEffects.Clear();
        }
        
        private Dictionary<string, Effect> _allEffects;
        
        #region Buff控制
        
        /// <summary>
        /// A buff with the same id or the same effect reuses the existing action: an old buff of
        /// another id is removed and Start runs again with the new buff, restarting its timing.
        /// </summary>
        public void AddBuff(BuffData buff)
        {
            //判断是否存在相同的buff Start某一个buff
            BuffActionBase buffAction = GetBuffAction(buff);
            if (buffAction != null)
            {
                //移除效果相同的旧buff (the same id is the same data, kept)
                if (buffAction.Data.BuffId != buff.BuffId) FighterData.RemoveBuff(buffAction.Data.BuffId);
            }
            else
            {
                //创建buff
                buffAction = BuffFactory.CreateBuffAction(buff,this);
                // A failed creation logs and leaves the list unchanged.
                if (buffAction == null)
                {
                    GameLogger.LogError("FighterUnit.AddBuff() => 未知buff行为，添加失败，buff id:" + buff.BuffId);
                    return;
                }
                
                _dictBuffActionsList.Add(buffAction);
            }
            buffAction.Start(buff);
        }

        /// <summary>
        /// A match on buff id wins over a match on effect. Both are linear searches.
        /// </summary>
        BuffActionBase GetBuffAction(BuffData data)
        {
            BuffActionBase buffAction = GetBuffActionByID(data.BuffId);
            if (buffAction != null)
                return buffAction;
            
            for (int i = 0; i < _dictBuffActionsList.Count; i++)
            {
                if (_dictBuffActionsList[i].Data.IsSameEffect(data))
                    return _dictBuffActionsList[i];
            }
            return null;
        }

        BuffActionBase GetBuffActionByID(int buffID)
        {
            for (int i = 0; i < _dictBuffActionsList.Count; i++)
            {
                if (_dictBuffActionsList[i].Data.BuffId == buffID)
                    return _dictBuffActionsList[i];
            }
            return null;
        }

        /// <summary>
        /// Looks up by id only, so a buff known only by a same-effect match is not found here.
        /// </summary>
        public void RemoveBuff(BuffData data)
        {
            //判断对象是否拥有该Buff效果，如果有则Dispose该buff动作
            BuffActionBase actionBase = GetBuffActionByID(data.BuffId);
            if (actionBase == null)
            {
                // A missing id only logs.
                GameLogger.LogMagenta("FighterUnit.RemoveBuff() => 移出buff失败，找不到id:" + data.BuffId, false);
                return;
            }
            FighterData.RemoveBuff(data.BuffId);
            _dictBuffActionsList.Remove(actionBase);
            actionBase.Dispose();
        }

        void RemoveAllBuffAction()
        {
            if (_dictBuffActionsList == null)
                return;

            for (int i = 0; i < _dictBuffActionsList.Count; i++)
                _dictBuffActionsList[i].Dispose();
            
            _dictBuffActionsList.Clear();
        }

        protected virtual void TriggerDeathBuffAction()
        {
            // Fires every death-trigger buff action in the list.
            for (int i = 0; i < _dictBuffActionsList.Count; i++)
            {
                var action = _dictBuffActionsList[i];
                if (action is DeathTriggerBuffAction deathTriggerBuff)
                    deathTriggerBuff.TriggerBuff();
            }
        }
        

        /// <summary>
        /// Loop index for the buff update in OnUpdate.
        /// </summary>
        private int _index;
        private KeyValuePair<int, BuffActionBase> _keyValuePair;
        
        private List<BuffActionBase> _dictBuffActionsList;
        #endregion
        protected override void OnDispose()
        {   
            RemoveAllBuffAction();
            _dictBuffActionsList = null;

            // Re-enabled before the reference is dropped, so a pause does not leave the model
            // object with its animation off.
            if(_skeletonAnimation != null)
                _skeletonAnimation.enabled = true;
            _skeletonAnimation = null;
            
            _behaviorTree?.Dispose();
            _behaviorTree = null;

            BehaviorData?.Dispose();
            BehaviorData = null;
            RemoveAllEffect();
            _allEffects?.Clear();
            _allEffects = null;
            
            base.OnDispose();
        }   
    }
}
