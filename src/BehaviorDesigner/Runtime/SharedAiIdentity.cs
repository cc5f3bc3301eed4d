/*
 * Shares an AiIdentity between tree tasks; assigning a plain value builds a new wrapper.
 */
namespace BehaviorDesigner.Runtime {
public class SharedAiIdentity : SharedVariable<AiIdentity>
{
	public static implicit operator SharedAiIdentity(AiIdentity value) { return new SharedAiIdentity { mValue = value}; }
}
}
