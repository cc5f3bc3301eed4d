/*
 * The player fighter. It is animated by an Animator instead of Spine and scaled to 1.2 once
 * loaded, after which it builds its data through PrepareData. It keeps attacking its current
 * target until that target dies, then picks the nearest monster in range. Damage taken can grant
 * Fire or HP bonuses, death can be skipped by a chance-based revive, and removal by death fails
 * the battle.
 */
using GameInit.Framework;
using GameInit.Init;
using UnityEngine;
using GameHotfix.Framework;
using Cysharp.Threading.Tasks;
using GameLogger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public class Hero:FighterUnit
    {
        public Hero() : base(UnitType.Hero)
        {
            
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            Name = "Hero_" + _unitDataBase.UnitUid;
        }

        private Animator _animator;

         /// <summary>
         /// Does not call the base, so _skeletonAnimation stays null and PauseAnimation does
         /// nothing for the hero.
         /// </summary>
         protected override async UniTask OnUnitModelLoaded()
        {
            _animator = _modelResObject.GetComponent<Animator>();
            if (_animator == null)
            {
                GameLogger.LogError("FighterUnit.OnUnitModelLoaded() => 战斗对象找不到");
                return;
            }
            
            _modelResObject.transform.localScale = Vector3.one * 1.2f;

            PrepareData();
        }

        public override void PlayAction(ActionName action)
        {
            string clip = action.ActionNameToClipName();
            // Triggers the clip name directly, without the lower-casing the base applies.
            _animator.SetTrigger(clip);
        }

        protected override string GetUnitModelPath(string modelName)
        {
            // Ignores modelName and uses ModelRes from the unit data.
            return GameResPathUtils.GetHeroPrefab(_unitDataBase.ModelRes);
        }

	    public override void SearchAttackTarget()
        {
            // A living target is kept. Otherwise the nearest monster within attack range is set,
            // which may be null.
            if (BehaviorData == null || BehaviorData.TargetFighter is {IsDeath: false})
                return;
            
            var monsterUnit = BattleManager.Instance.FindNearestMonster(Pos, FighterData.GetAttackRange());
            BehaviorData.SetTarget(monsterUnit);
        }

        protected override void OnAddToStage()
        {
            // Picks a target before the base stage setup.
            SearchAttackTarget();
            base.OnAddToStage();
        }

        public override void RemoveByDeath()
        {
            BattleManager.Instance.GameFailed();
        }

        public override void DoDamage(DamageReport report)
        {
            base.DoDamage(report);
            
            // Dispatched after the base even when the base skipped damage for invincibility. It
            // carries the model's world position.
            BattleModel.Instance.DispatchEvent(new DamageEvent(DamageEvent.HERO_BATTLE_DAMAGE, report, _modelResObject.transform.position));

            // Any positive addition grants that much Fire on every hit.
            float attrAddition = FighterData.GetAttributeAddition(EffectNodeType.HeroGotDamageAddFire);
            if (attrAddition > 0)
            {
                BattleModel.Instance.AddHeroAttribute(AttributeID.Fire, attrAddition);
            }
            
            attrAddition = FighterData.GetAttributeAddition(EffectNodeType.HeroGotDamageAddHp);
            HeroData heroData = GetUnitData<HeroData>();
            if (attrAddition > 0)
            {
                // The integer range gives 0 to 99, so values below 10 give a 10% chance to heal by
                // the addition rate.
                int heroHpAddition = Random.Range(0, 100);
                if (heroHpAddition < 10)
                {
                    heroData.AddCurrentHpByRate(attrAddition);
                }
            }

            attrAddition = FighterData.GetAttributeAddition(EffectNodeType.HeroGotDamageHighAddFire);
            if (attrAddition > 0)
            {
                // Counts as a high hit when damage exceeds 20% of HpMax. For example, HpMax 1000
                // needs more than 200 damage.
                if (heroData.HpMax * 0.2 < report.Damage)
                {
                    BattleModel.Instance.AddHeroAttribute(AttributeID.Fire, attrAddition);
                }
            }
        }

        public void Relive(bool useDiamondRelive)
        {
            BehaviorData.Relive();
            PlayAction(ActionName.Relive);
            // Passes 1 for a diamond revive and 0.5 otherwise. The behaviour state is reset first.
            FighterData.Relive(useDiamondRelive ? 1f : 0.5f);
        }

        protected override void OnDeath()
        {
            float attrAddition = FighterData.GetAttributeAddition(EffectNodeType.HeroDeathTriggerRelive);
            // The roll is 1 to 100. For example, an addition of 30 succeeds on 1 to 29, a 29%
            // chance. On success the base death is skipped, so no death event is sent.
            if (Random.Range(1, 101) < attrAddition)
            {
                FighterData.Relive(1);
            }
            else
            {
	            base.OnDeath();
            }
        }
    }
}
