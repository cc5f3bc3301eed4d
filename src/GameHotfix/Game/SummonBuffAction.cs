/*
 * Summons monsters around the fighter each time the buff fires. It uses a skill configuration
 * loaded from the buff's Value on the first trigger and kept afterwards. Spawn points fan out on
 * alternating sides below the fighter and keep widening across triggers until Start resets the
 * fan.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 召唤怪物
    /// </summary>
    public class SummonBuffAction : BuffActionBase
    {
        private SkillData _skillData;
        private int _posIndex;
        private Vector3 _summonPos;
        private float _angle;
        private float _scale;
        private Vector3 _direction;
        private Quaternion _rotation;

        public SummonBuffAction(FighterUnit unit) : base(unit)
        {
        }

        public override void Start(BuffData data)
        {
            _posIndex = 0;
            _scale = 1;
            _direction = Vector3.down;
            base.Start(data);
        }

        protected override void OnBuffTrigger()
        {
            if (_skillData == null)
                _skillData = DataModelBase<SkillDataModel>.Instance.CreateSkillData(_buffData.Value, 1);
            for (int i = 0; i < _skillData.SummonCount; i++)
            {
                _posIndex++;
                _scale *= -1;
                // Sides alternate and the angle grows every second spawn: with SummonAngle 30 the
                // angles run -30, 30, -60, 60. Each angle rotates the downward direction about z,
                // and the spawn is placed DamageRadius from the fighter along it.
                _angle = _skillData.SummonAngle * _scale * Mathf.Ceil(_posIndex / 2f);
                _rotation = Quaternion.Euler(0, 0, _angle);
                _summonPos = _fighter.Pos + _rotation * _direction * _skillData.DamageRadius;
                // Keeps spawn points from going below y = -4.2.
                _summonPos.y = Mathf.Max(_summonPos.y, -4.2f);
                MonsterData monsterData = MonsterData.GetMonsterData(BattleModel.GenerateUnitID(), _skillData.SummonConfigId,
                    _summonPos, Singleton<MonsterCreatorMgr>.Instance.GetCurrentRound());
                DataModelBase<BattleModel>.Instance.AddMonster(monsterData);
                if (_buffData.Effect.IsValid()) Effect.CreateSceneEffect(_buffData.Effect, _summonPos);
            }
        }
    }
}
