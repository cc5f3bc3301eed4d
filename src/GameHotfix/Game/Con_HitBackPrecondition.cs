/*
 * Behavior-tree condition that passes while the flag set by SetHitBack is on.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 击退前置节点
    /// </summary>
    public class CON_HitBackPrecondition : BTPreconditionLeaf
    {
        public override bool IsTrue(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            return behaviorData.IsHitBack;
        }
    }
}
