/*
 * Holds bag, behavior and battle-report definitions plus BaseChange, an interface for writing a
 * change into a Mirror NetworkWriter.
 */
using System.Collections.Generic;
using Mirror;

namespace JalveDex
{
    public enum BagPage
    {
        None = 0,
        Box = 1,
        Prop = 2,
        /// <summary>
        /// Numerically All equals Box | Prop (1 | 2 = 3), though the enum has no [Flags] attribute.
        /// </summary>
        All = 3,
    }

    public interface BaseChange
    {
        void OnSerialize(NetworkWriter writer);
    }

    public static class BattleReport
    {
        public const int HALL_MSG_BATTLELOG_SAVE = 1780;
        public const int HALL_MSG_BATTLELOG_GET = 1781;
        public const int HALL_MSG_BATTLELOG_DETAIL_GET = 1782;
        public const int HALL_MSG_BATTLELOG_READ = 1783;
    }

    public enum BehaviorCondType
    {
        none = 0,
        battale = 1,
        cd = 2,
        dis = 3,
        enterFighttime = 4,
    }

    /// <summary>
    /// A default BehaviorPargm has null lists, and copies of the struct share the same list
    /// objects.
    /// </summary>
    public struct BehaviorPargm
    {
        public List<int> m_szChangePos;
        public List<int> m_szIgnoreObstacleCheckSkillIds;
    }

    public enum BehaviorType
    {
        none = 0,
        Skill = 9,
        ChangePos = 10,
    }
}
