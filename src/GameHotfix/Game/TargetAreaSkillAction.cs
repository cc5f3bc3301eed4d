/*
 * Area skill centred on _targetPos. AddSkillEffect shows a rectangle for type 2 or a circle for
 * types 1 and 3. At damage time, OnDamageTrigger collects monsters in a rectangle for type 2 or a
 * circle for type 3 and applies DoSkillDamage to each. Type 1 shows the effect but gathers no
 * targets. The effect is disposed when the action ends or is disposed.
 */
using System.Collections.Generic;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class TargetAreaSkillAction : SkillActionBase
    {
        private Effect _skillEffect;
        public TargetAreaSkillAction(SkillData data) : base(data) { }

        protected override void AddSkillEffect()
        {
            switch (_skillData.BulletDamageType)
            {
                case 2:
                    _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos,
                        _skillData.EffectWidth, _skillData.EffectHeight);
                    break;
                case 1:
                case 3:
                    // Circles use a diameter of twice EffectRadius, so radius 1.5 gives a 3 by 3
                    // effect.
                    _skillEffect = Effect.CreateSceneEffect(_skillData.SkillEffect, _targetPos,
                        _skillData.EffectRadius * 2, _skillData.EffectRadius * 2);
                    break;
            }
        }
        protected override void OnDamageTrigger()
        {
            List<Monster> targets = null;

            switch (_skillData.BulletDamageType)
            {
                case 1:break;
                case 2:
                    // The rectangle search is never rotated, and its size comes from DamageWidth
                    // and DamageHeight, separate from the EffectWidth and EffectHeight used for
                    // the visual.
                    targets = BattleManager.Instance.FindMonstersByRect(Quaternion.identity, _targetPos, _skillData.DamageWidth,
                        _skillData.DamageHeight);
                    break;
                case 3:
                    targets = BattleManager.Instance.FindMonstersByCircle(_targetPos, _skillData.DamageRadius);
                    break;
            }


            if (targets == null) return;

            foreach (var target in targets)
            {
                DoSkillDamage(target);
            }
        }

        protected override void OnSkillAction()
        {
            // Nulling after disposal makes the repeated call from OnDispose a no-op.
            _skillEffect?.Dispose();
            _skillEffect = null;
            base.OnSkillAction();
        }

        protected override void OnDispose()
        {
            _skillEffect?.Dispose();
            _skillEffect = null;
            base.OnDispose();
        }
    }
}
