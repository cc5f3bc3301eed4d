/*
 * Orders targetable objects by ascending lock id, for example 2 before 5. A pair with either
 * object dead compares as equal.
 */
using System.Collections.Generic;
using JalveDex;
namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public class TargetablComparerLockId : IComparer<TargetableObj>
    {
        public int Compare(TargetableObj x, TargetableObj y)
        {
            if (global::Fun.IsDeath(x) || global::Fun.IsDeath(y))
            {
                return 0;
            }
            return x.m_TargetableObjectData.m_nLockId.CompareTo(y.m_TargetableObjectData.m_nLockId);
        }
    }
}
