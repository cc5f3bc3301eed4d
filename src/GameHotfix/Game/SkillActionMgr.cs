/*
 * Singleton registry that starts skill actions and drives them each frame. CastSkill builds an
 * action through SkillFactory and files it in a HandleSkillAction group keyed by skill ID. It may
 * first pause the battle for 1.5 seconds behind an attack-point effect, and then it starts the
 * action. Update ticks every group, and each group ticks its actions in order. Removal and
 * disposal work on whole groups. Init must run before CastSkill; Update, RemoveAllSkillAction and
 * Dispose return early while the list is null.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using UnityEngine;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class SkillActionMgr : Singleton<SkillActionMgr>
    {
        /// <summary>
        /// Scene position where the attack-point effect appears during the pause.
        /// </summary>
        private static readonly Vector3 _pos = new Vector3(0, -3f, 0);
        
        private List<HandleSkillAction> _handleSkillActions;

        private KeyValuePair<int, List<SkillActionBase>> _keyValuePair;
        private int _index = 0;

        public void Init()
        {
            _handleSkillActions = new List<HandleSkillAction>();
        }

        /// <summary>
        /// Linear search. At most one group exists per ID, because CastSkill creates one only when
        /// this lookup fails.
        /// </summary>
        private bool TryGetHandleSkillAction(int id, out HandleSkillAction action)
        {
            for (int i = 0; i < _handleSkillActions.Count; i++)
            {
                if (_handleSkillActions[i].ID == id)
                {
                    action = _handleSkillActions[i];
                    return true;
                }
            }

            action = null;

            return false;
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="targetPos"></param>
        /// <param name="attacker"></param>
        public async void CastSkill(int skillId, Vector3 targetPos = default, FighterUnit attacker = null,int skillLevel=1)
        {
            var skillData = DataModelBase<SkillDataModel>.Instance.GetSkillData(skillId);
            
            // The level is refreshed only when it differs from skillLevel, which defaults to 1.
            if (skillData.Level != skillLevel)
                skillData.RefreshLevel(skillLevel);
            
            var action = SkillFactory.CreateSkillAction(skillData);

            if (action == null) return;

            if (!TryGetHandleSkillAction(skillId, out var handleSkillAction))
            {
                handleSkillAction = new HandleSkillAction
                {
                    ID = skillId
                };
                handleSkillAction.SkillActions.Add(action);
                _handleSkillActions.Add(handleSkillAction);
            }
            else
            {
                handleSkillAction.SkillActions.Add(action);
            }

            // With no attacker the hero's UID is used, so the action runs on the hero's behalf.
            var attackId = attacker == null
                ? DataModelBase<BattleModel>.Instance.GetHeroData().UnitUid
                : attacker.FighterData.UnitUid;
            
            
            // 几个技能需要暂停游戏后再启动
            if (skillData.AttackPointEffect.IsValid())
            {
                // The action is already in its group during the 1500 ms pause but is started only
                // afterwards. Because the method is async void, callers cannot await this delay.
                Effect.CreateSceneEffect(skillData.AttackPointEffect,_pos, 1, 1);
                BattleManager.Instance.GamePause(true);
                await UniTask.Delay(1500);
                BattleManager.Instance.GamePause(false);
            }
            
            action.Start(attackId, targetPos);
        }

        /// <summary>
        /// Disposes every action in the group, then drops the group from the list.
        /// </summary>
        public void RemoveSkillAction(int skillId)
        {
            if (!TryGetHandleSkillAction(skillId, out var action)) return;

            for (int i = 0; i < action.SkillActions.Count; i++)
                action.DisposeActions();

            _handleSkillActions.Remove(action);
        }

        public void RemoveAllSkillAction()
        {
            if (_handleSkillActions == null || _handleSkillActions.Count == 0) return;

            for (int i = 0; i < _handleSkillActions.Count; i++)
                _handleSkillActions[i].DisposeActions();

            _handleSkillActions.Clear();
        }

        public void Update(float deltaTime)
        {
            if (_handleSkillActions == null) return;

            for (_index = 0; _index < _handleSkillActions.Count; _index++)
            {
                _handleSkillActions[_index].UpdateSkillAction(deltaTime);
            }
        }

        /// <summary>
        /// After Dispose the list is null, so Init must run again before the next CastSkill.
        /// </summary>
        public void Dispose()
        {
            if (_handleSkillActions == null) return;
            RemoveAllSkillAction();
            _handleSkillActions = null;
        }

        /// <summary>
        /// Holds all live actions cast under one skill ID.
        /// </summary>
        private class HandleSkillAction
        {
            public int ID;
            public List<SkillActionBase> SkillActions = new List<SkillActionBase>();

            private int _index;

            /// <summary>
            /// Disposes each action in order and then empties the list, so a second call returns at
            /// once.
            /// </summary>
            internal void DisposeActions()
            {
                if (SkillActions == null || SkillActions.Count == 0) return;

                for (_index = 0; _index < SkillActions.Count; _index++)
                    SkillActions[_index].Dispose();

                SkillActions.Clear();
            }

            internal void UpdateSkillAction(float deltaTime)
            {
                if (SkillActions == null || SkillActions.Count == 0) return;

                for (_index = 0; _index < SkillActions.Count; _index++)
                    SkillActions[_index].Update(deltaTime);
            }
        }
    }
}
