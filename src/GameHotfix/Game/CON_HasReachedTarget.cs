/*
 * Holds two behavior-tree conditions that both need a living target. The first compares the 2D
 * distance to the target with the attack range. The second compares only the fighter's own height
 * above y = -4.2.
 */
using GameHotfix.Framework;
using GameInit.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 攻击标记是否达到攻击目标
    /// </summary>
    public class CON_HasReachedTarget : BTPreconditionLeaf
    {
        public override bool IsTrue(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            if (behaviorData.TargetFighter == null || behaviorData.TargetFighter.IsDeath) return false;
            return Vector3MathUtils.GetDistance2D(behaviorData.TargetFighter.Pos, behaviorData.Self.Pos) <=
                   behaviorData.SelfData.GetAttackRange();
        }
    }

    public class CON_MonsterHasReachedTarget : BTPreconditionLeaf
    {
        public override bool IsTrue(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            if (behaviorData.TargetFighter == null || behaviorData.TargetFighter.IsDeath) return false;
            float axis = -4.2f;
            // The target's position is ignored here. At y = -1 with attack range 3, -1 + 4.2 = 3.2
            // exceeds 3, so the condition fails.
            return behaviorData.Self.Pos.y - axis <= behaviorData.SelfData.GetAttackRange();
        }
    }
}
