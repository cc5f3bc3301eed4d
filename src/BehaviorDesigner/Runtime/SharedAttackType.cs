/*
 * Shares a JalveDex.AIAttackType between tree tasks; a plain attack type converts implicitly into
 * a wrapper.
 */
namespace BehaviorDesigner.Runtime {
[System.Serializable]
public class SharedAttackType : SharedVariable<JalveDex.AIAttackType>
{
	public static implicit operator SharedAttackType(JalveDex.AIAttackType value) { return new SharedAttackType { mValue = value}; }
}
}
