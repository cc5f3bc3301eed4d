/*
 * Shares one TargetableObj between tree tasks; assigning a plain object wraps that same reference.
 */
using JalveDex;

namespace BehaviorDesigner.Runtime {
[System.Serializable]
public class SharedEntity : SharedVariable<TargetableObj> 
{
	public static implicit operator SharedEntity(TargetableObj value) { return new SharedEntity { mValue = value }; }
}
}
