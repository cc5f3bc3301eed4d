/*
 * The base bullet: once on stage it follows a straight trajectory to TargetPos and tests for hits
 * each frame according to its damage type. Each frame runs the base update, then the trajectory
 * step, which moves and rotates the bullet through callbacks and calls OnBulletMoveEnd on arrival,
 * then CheckHitMonster. A global attribute-change listener is added at initialisation and removed
 * on dispose, and it passes new speeds to the trajectory. Subclasses replace the movement, the hit
 * test or the end behaviour through the virtual methods.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BulletNormal:BulletBase
    {
        /// <summary>
        /// Uids this bullet has already damaged in Vuln mode. A monster that stays in the rectangle
        /// over many frames is hit only once.
        /// </summary>
        private Dictionary<long, Monster> _attackMonsters = new Dictionary<long, Monster>();
        /// <summary>
        /// Stays null in subclasses whose OnAddToStage builds no trajectory, hence the
        /// null-conditional calls.
        /// </summary>
        protected TrajectoryBase _trajectory;
        
        protected override void OnInitialize()
        {
            // Paired with RemoveEvent in OnDispose. An override of one needs a matching override
            // of the other.
            AddEvent();
            base.OnInitialize();
        }
        
        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            
            _trajectory?.Update(deltaTime);
            
            if (_bulletData == null) return;
            // Runs after the trajectory step, so a bullet that arrived this frame has already had
            // OnBulletMoveEnd called.
            CheckHitMonster();
        }

        protected override void OnAddToStage()
        {
            base.OnAddToStage();
            // LinearTargetEffect builds a TargetPosLinearTrajectory. Its callbacks move, rotate
            // and end this bullet.
            _trajectory = TrajectoryBase.CreateTrajectory(TrajectoryBase.LinearTargetEffect, OnBulletMoveEnd,
                SetPos, UpdateEulerAngles);
            // Speed is read once here. Later changes arrive through ChangeBulletMoveSpeed.
            _trajectory.StartMove(Pos, _bulletData.TargetPos, _bulletData.GetBulletMoveSpeed());
        }

        protected virtual void AddEvent()
        {
            BattleModel.Instance.AddEventListener(BattleEvent.GLOBAL_ATTRIBUTE_CHANGE, OnAttributeChange);
        }

        private void OnAttributeChange(BaseEvent evt)
        {
            BattleEvent battleEvent = evt as BattleEvent;
            // Ignores other event types and bullets without data.
            if (battleEvent is not {Type: BattleEvent.GLOBAL_ATTRIBUTE_CHANGE} || _bulletData == null)
                return;
            ChangeBulletMoveSpeed();
        }

        protected virtual void ChangeBulletMoveSpeed()
        {
            _trajectory?.ChangeMoveSpeed(_bulletData.GetBulletMoveSpeed());
        }

        protected virtual void RemoveEvent()
        {
            BattleModel.Instance.RemoveEventListener(BattleEvent.GLOBAL_ATTRIBUTE_CHANGE, OnAttributeChange);
        }

        protected virtual void CheckHitMonster()//检测是否命中怪物
        {
            // A missing or dead attacker ends the bullet before any damage.
            if (_attacker == null || _attacker.IsDeath)
            {
                OnBulletMoveEnd();
                return;
            }
            
            switch (_bulletData.BulletDamageType)
            {
                // Only the first monster found within DamageRadius is damaged. Puncture bullets
                // keep flying afterwards; the rest end.
                case BulletDamageType.Bomb:
                {
                    Monster targetMonster = BattleManager.Instance.FindMonsterTarget(Pos, _bulletData.DamageRadius);
                    if (targetMonster == null) return;
                    
                    DoBulletDamage(targetMonster);
                    PlayBulletHitSound();
                    
                    if (_bulletData.BulletType != BulletType.Puncture) OnBulletMoveEnd();
                    break;
                }
                case BulletDamageType.Penetrate:
                {
                    break;
                }
                case BulletDamageType.Vuln:
                {
                    // The rectangle is oriented by the bullet rotation. The bullet does not end
                    // here; it ends when its trajectory does.
                    List<Monster> monsters = BattleManager.Instance.FindMonstersByRect(Rotation, Pos, _bulletData.DamageWidth, _bulletData.DamageHeight);
                    if (monsters == null) return;
                    
                    for (int i = 0; i < monsters.Count; i++)
                    {
                        MonsterData monsterData = monsters[i].GetUnitData<MonsterData>();
                        if(!_attackMonsters.ContainsKey(monsterData.UnitUid))
                        { 
                            DoBulletDamage(monsters[i]);
                            _attackMonsters.Add(monsterData.UnitUid, monsters[i]);
                            PlayBulletHitSound();
                        }
                    }
                    break;
                }
                case BulletDamageType.FollowHero:
                {
                    // Damages the hero once within 0.5 units in 2D, then ends.
                    Hero hero = BattleManager.Instance.Hero;
                    if (Vector3MathUtils.GetDistance2D(hero.Pos, Pos) < 0.5f)
                    {
                        DoBulletDamage(hero);
                        PlayBulletHitSound();
                        OnBulletMoveEnd();
                    }
                    break;
                }
            }
        }

        protected virtual void UpdateEulerAngles(Vector3 euler)
        {
            UnitTransform.eulerAngles = euler;
        }
        
        /// <summary>
        /// The default end removes the bullet. BurnBottle overrides it to start burning instead.
        /// </summary>
        protected virtual void OnBulletMoveEnd()
        {
            RemoveBullet();
        }

        protected override void OnDispose()
        {
            RemoveEvent();
            base.OnDispose();
            _attackMonsters.Clear();
        }
    }
}
