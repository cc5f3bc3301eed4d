/*
 * Behavior-tree condition that passes while the death flag set by SetDeath is on.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
	/// <summary>
	/// 是否正在死亡
	/// </summary>
	public class CON_HasDeath : BTPreconditionLeaf
	{
		public override bool IsTrue(BTWorkingData wData)
		{
			var behaviorData = wData.As<FighterBehaviorData>();
			return behaviorData.IsDeath;
		}
	}
}
