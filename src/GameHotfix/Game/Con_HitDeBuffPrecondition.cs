/*
 * Holds three behavior-tree conditions that read the stun, twining and flash flags of
 * FighterBehaviorData. The stun and twining flags are cleared by their action nodes on exit, so
 * those two conditions stay true until those nodes end.
 */
using GameHotfix.Framework;

namespace GameHotfix.Game
{
	/// <summary>
	/// 击晕前置节点
	/// </summary>
	public class CON_HasVertigoPrecondition : BTPreconditionLeaf
	{
		public override bool IsTrue(BTWorkingData wData)
		{
			var behaviorData = wData.As<FighterBehaviorData>();
			return behaviorData.IsVertigo;
		}
	}

	/// <summary>
	/// 缠绕前置节点
	/// </summary>
	public class CON_HasTwiningPrecondition : BTPreconditionLeaf
	{
		public override bool IsTrue(BTWorkingData wData)
		{
			var behaviorData = wData.As<FighterBehaviorData>();
			return behaviorData.IsTwining;
		}
	}

	/// <summary>
	/// 突进前置节点
	/// </summary>
	public class CON_HasFlashPrecondition : BTPreconditionLeaf
	{
		public override bool IsTrue(BTWorkingData wData)
		{
			var behaviorData = wData.As<FighterBehaviorData>();
			return behaviorData.IsFlash;
		}
	}
}
