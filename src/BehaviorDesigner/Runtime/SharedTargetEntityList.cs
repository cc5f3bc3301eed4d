/*
 * Shares a list of TargetableObj between tree tasks; the implicit conversion wraps the given list
 * reference itself, so changes to that list are seen through the wrapper.
 */
using System.Collections.Generic;
using JalveDex;

namespace BehaviorDesigner.Runtime {
	[System.Serializable]
	public class SharedTargetEntityList : SharedVariable<List<JalveDex.TargetableObj>>
	{
		public static implicit operator SharedTargetEntityList(List<JalveDex.TargetableObj> value) { return new SharedTargetEntityList { mValue = value }; }
	}
}
