/*
 * Shares an AIBehaviorTypeNum between tree tasks; plain values convert implicitly into new
 * wrappers.
 */
namespace BehaviorDesigner.Runtime {
public class SharedAIBehaviorTypeNum : SharedVariable<AIBehaviorTypeNum>
{
	public static implicit operator SharedAIBehaviorTypeNum(AIBehaviorTypeNum value) { return new SharedAIBehaviorTypeNum { mValue = value}; }
}
}
