/*
 * Spawns copies of the monster when TriggerBuff is called from outside. Start only stores the
 * data, so no sound plays and the base timers are not reset. Each copy is a clone of the fighter's
 * MonsterData under a new unit ID, with the effect shown at the copy's position.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 死亡时分裂出怪物
    /// </summary>
    public class DeathTriggerBuffAction : BuffActionBase
    {
        private static readonly Vector3[] OffsetPos = { Vector3.up, Vector3.down, Vector3.left, Vector3.right };

        public DeathTriggerBuffAction(FighterUnit unit) : base(unit)
        {
        }

        public override void Start(BuffData data)
        {
            _buffData = data;
        }

        protected override void AddEffect()
        {
        }

        public void TriggerBuff()
        {
            OnBuffTrigger();
        }

        protected override void OnBuffTrigger()
        {
            // Value is the number of copies. Offsets cycle up, down, left, right, so with Value 5
            // the fifth copy lands on the first copy's spot.
            for (int i = 0; i < _buffData.Value; i++)
            {
                Vector3 pos = _fighter.Pos + OffsetPos[i % 4];
                MonsterData monsterData = _fighter.GetUnitData<MonsterData>().CloneMonsterData(BattleModel.GenerateUnitID(), pos);
                DataModelBase<BattleModel>.Instance.AddMonster(monsterData);
                if (_buffData.Effect.IsValid()) Effect.CreateSceneEffect(_buffData.Effect, pos);
            }
        }
    }
}
