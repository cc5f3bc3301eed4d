/*
 * Behavior-tree condition that passes between StartMove and StopMove on the working data.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 是否正在移动
    /// </summary>
    public class CON_HasMoving : BTPreconditionLeaf
    {
        public override bool IsTrue(BTWorkingData wData)
        {
            var behaviorData = wData.As<FighterBehaviorData>();
            return behaviorData.IsMoving;
        }
    }
}
