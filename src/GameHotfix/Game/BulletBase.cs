/*
 * Base for projectile units. CreateBullet picks a concrete subclass from BulletData.BulletType.
 * Once the model loads, the unit reads its data and attacker, and OnAddToStage scales the model
 * and finds its trail. Subclasses move the bullet and, on contact, call DoBulletDamage, which
 * looks up the SkillData by SkillId, applies vertigo, hit-back, twining, buffs and damage, and
 * then raises a skillDamageHitMonster event for monster targets. _hitMonsters is shared with
 * subclasses so each bullet can strike a given monster once, and OnDispose clears it along with
 * the data and trail.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public abstract class BulletBase : UnitBase
    {
        protected BulletData _bulletData;
        protected FighterUnit _attacker;

        private TrailRenderer _trailRenderer;

        /// <summary>
        /// Used as a set keyed by monster UnitUid. Subclasses add a UID after the first hit so
        /// later overlaps in the same flight are skipped.
        /// </summary>
        protected readonly Dictionary<long, bool> _hitMonsters = new Dictionary<long, bool>();

        protected BulletBase() : base(UnitType.Bullet) { }

        public BulletData GetBulletData()
        {
            return _bulletData;
        } 

        protected override async UniTask OnUnitModelLoaded()
        {
            _bulletData = GetUnitData<BulletData>();
            // May be null if the attacker has already been removed; a hit then deals no damage.
            _attacker = BattleManager.Instance.GetFighterByUID(_bulletData.AttackUID);
        }

        /// <summary>
        /// Type 2 stretches the model to EffectWidth by EffectHeight, and types 1 and 3 scale it
        /// uniformly by EffectRadius. Any other type keeps the prefab's scale. It needs
        /// _modelResObject, so call it only once the model has loaded.
        /// </summary>
        protected void AdjustBulletScale()
        {
            if (_bulletData == null) return;
            switch (_bulletData.BulletDamageType)
            {
                case 2:
                    _modelResObject.transform.localScale = new Vector3(_bulletData.EffectWidth,
                        _bulletData.EffectHeight, 1);
                    break;
                case 1:
                case 3:
                    _modelResObject.transform.localScale = Vector3.one * _bulletData.EffectRadius;
                    break;
            }
        }

        /// <summary>
        /// Scaling happens before base runs, so the model is already sized. Subclasses here that
        /// override this without calling base call AdjustBulletScale themselves.
        /// </summary>
        protected override void OnAddToStage()
        {
            AdjustBulletScale();
            base.OnAddToStage();
            _trailRenderer = _modelResObject.GetComponentInChildren<TrailRenderer>();
        }

        /// <summary>
        /// Nulling _bulletData makes the subclass OnUpdate methods, which check it first, stop
        /// moving the bullet. Clearing the trail erases its recorded points.
        /// </summary>
        protected override void OnDispose()
        {
            _bulletData = null;
            _hitMonsters.Clear();
            _trailRenderer?.Clear();
            _trailRenderer = null;
            base.OnDispose();
        }

        protected override string GetUnitModelPath(string modelName)
        {
            return GameResPathUtils.GetBulletPrefab(modelName);
        }

        /// <summary>
        /// Reads _bulletData.UnitUid, so it must run before OnDispose nulls the data.
        /// </summary>
        protected void RemoveBullet()
        {
            DataModelBase<BattleModel>.Instance.RemoveBullet(_bulletData.UnitUid);
        }

        /// <summary>
        /// data must be a BulletData, because anything else yields null and reading BulletType then
        /// throws. Any BulletType value not listed falls to BulletNormal.
        /// </summary>
        public static BulletBase CreateBullet(UnitDataBase data)
        {
            BulletData bulletData = data as BulletData;
            switch (bulletData.BulletType)
            {
                case 4:
                    return new BulletFootBall();
                case 7:
                    return new BulletFootBallPlus();
                case 5:
                    return new BulletBoomerang();
                case 9:
                    return new BulletBoomRangePlus();
                case 6:
                    return new BulletRocket();
                case 8:
                    return new BurnBottle();
                case 10:
                    return new WaterPush();
                case 11:
                    return new BulletCrazyHit();
                case 12:
                    return new BulletFollow();
                default:
                    return new BulletNormal();
            }
        }

        protected virtual void PlayBulletHitSound()
        {
            if (_bulletData == null || !_bulletData.BulletHitSound.IsValid()) return;

            SoundManager.Instance.PlaySound(_bulletData.BulletHitSound);
        }

        /// <summary>
        /// Each effect fires only when its SkillData field is non-zero or non-null. A missing
        /// attacker skips only the damage: vertigo, hit-back, twining, buffs and the monster event
        /// still apply. Non-monster targets return before the event is raised.
        /// </summary>
        protected void DoBulletDamage(FighterUnit target)
        {
            if (_bulletData == null) return;
            
            SkillData skillData = DataModelBase<SkillDataModel>.Instance.GetSkillData(_bulletData.SkillId);
            if (skillData == null) return;
            
            if (skillData.VertigoTime != 0)
                target.BehaviorData.SetVertigo(true, skillData.VertigoTime);

            if (skillData.HitBackLen != 0)
            {
                SetHitBack(target, skillData);
            }

            if (skillData.TwiningTime != 0)
            {
                target.BehaviorData.SetTwining(true, skillData.TwiningTime);
            }

            if (skillData.Buffs != null)
                DataModelBase<BattleModel>.Instance.AddBuff(skillData.Buffs, _bulletData.AttackUID, target.FighterData.UnitUid);

            if (_attacker != null)
                target.DoDamage(_attacker.FighterData.CalcAttackDamage(target.FighterData, skillData));
     
            
            if (target.UnitType != UnitType.Monster) return;
            
            BattleEvent battleEvent = new BattleEvent("skillDamageHitMonster", target.FighterData.UnitUid)
            {
                Skill = skillData,
            };
            DataModelBase<BattleModel>.Instance.DispatchEvent(battleEvent);
        }

        /// <summary>
        /// Converts the bullet's Y Euler angle from degrees to radians and splits HitBackLen into a
        /// sine part (power) and a cosine part (gravity). At 90 degrees power equals HitBackLen and
        /// gravity is about 0; at 0 degrees it is the reverse.
        /// </summary>
        protected virtual void SetHitBack(FighterUnit target, SkillData skillData)
        {
            var rotationAngle = Rotation.eulerAngles.y / 180f * Mathf.PI;
            var power = Mathf.Sin(rotationAngle)*skillData.HitBackLen;
            var gravity = Mathf.Cos(rotationAngle)*skillData.HitBackLen;
            target.BehaviorData.SetHitBack(true, power, gravity, 20);
        }
    }
}
