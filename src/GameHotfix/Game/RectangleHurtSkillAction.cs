/*
 * Area skill that damages every monster inside a rectangle centred on x = 0 on each damage trigger
 * and shows a scene effect of the same size. The skill sound plays only at start and when a
 * level-up event carries this skill's data. The PlaySkillSound override is empty, and those two
 * places call the base version directly.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class RectangleHurtSkillAction : TargetAreaSkillAction
    {
        private Effect _skillEffect;

        public RectangleHurtSkillAction(SkillData data) : base(data)
        {
        }

        /// <summary>
        /// Replaces the base start with only the skill sound; base.OnStart is not called.
        /// </summary>
        protected override void OnStart()
        {
            base.PlaySkillSound();
        }

        protected override void AddEvent()
        {
            base.AddEvent();
            DataModelBase<SkillDataModel>.Instance.AddEventListener("skillLevelUpSuccess", OnSkillUpdate);
        }
        
        protected override void RemoveEvent()
        {
            base.RemoveEvent();
            DataModelBase<SkillDataModel>.Instance.RemoveEventListener("skillLevelUpSuccess", OnSkillUpdate);
        }

        private void OnSkillUpdate(BaseEvent evt)
        {
            var data = (SkillEvent) evt;
            if(data == null|| data.Data != _skillData) return;
            base.PlaySkillSound();
        }

        protected override void PlaySkillSound()
        {

        }

        protected override void AddSkillEffect()
        {
            // The centre sits half of DamageHeight above y = -4.2: a DamageHeight of 3 gives y =
            // -2.7.
            var skillPos = new Vector3(0, -4.2f, 0) + _skillData.DamageHeight/2 * Vector3.up;
            _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, skillPos, _skillData.EffectWidth, _skillData.EffectHeight);
        }

        protected override void OnDamageTrigger()
        {
            var skillPos = new Vector3(0, -4.2f, 0) + _skillData.DamageHeight/2 * Vector3.up;
            // The hit area is sized by EffectWidth and EffectHeight, while its centre comes from
            // DamageHeight.
            var monsters = Singleton<BattleManager>.Instance.FindMonstersByRect(Quaternion.identity,
                skillPos, _skillData.EffectWidth, _skillData.EffectHeight);
            if(monsters == null) return;
            foreach (var monster in monsters)
                DoSkillDamage(monster);
        }
        
        protected override void OnDispose()
        {
            base.OnDispose();
            _skillEffect?.Dispose();
            _skillEffect = null;
        }
    }
}
