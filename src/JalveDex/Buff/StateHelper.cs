using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace JalveDex
{
    /// <summary>
    /// Named states a target is in (set by buffs, read by damage and skills), each with its value.
    /// </summary>
    public static class StateHelper
    {
        private static readonly ConditionalWeakTable<TargetableObjectData, Dictionary<int, StateValue>> m_szStates = new();

        private static Dictionary<int, StateValue> States(TargetableObjectData data)
        {
            return m_szStates.GetValue(data, _ => new Dictionary<int, StateValue>());
        }

        /// <summary>1 when the target is in the state, else 0.</summary>
        public static int IsInState(TargetableObjectData data, int nState)
        {
            if (data == null) return 0;
            return States(data).ContainsKey(nState) ? 1 : 0;
        }

        public static StateValue GetValue(TargetableObjectData data, int nState)
        {
            if (data == null) return null;
            States(data).TryGetValue(nState, out var value);
            return value;
        }

        /// <summary>Puts the target in the state; a state already there takes the new value.</summary>
        public static void AddComState(TargetableObjectData data, int nState, StateValue value)
        {
            if (data == null) return;
            States(data)[nState] = value;
        }

        public static void RemoveState(TargetableObjectData data, int nState)
        {
            if (data == null) return;
            States(data).Remove(nState);
        }

        /// <summary>
        /// Entry states: every buff of the kind adds its parameters as one entry per stack (ListIntStateValue of
        /// int[]), and the code the kind changes reads them here.
        /// </summary>
        public static List<int[]> GetEntries(TargetableObjectData data, int nState)
        {
            return (GetValue(data, nState) as EntryStateValue)?.value ?? new List<int[]>();
        }

        /// <summary>The sum of entry[nValueIndex] over the entries whose entry[0] is nKey.</summary>
        public static int SumEntry(TargetableObjectData data, int nState, int nKey, int nValueIndex = 1)
        {
            int nSum = 0;
            foreach (var entry in GetEntries(data, nState))
            {
                if (entry.Length > nValueIndex && entry[0] == nKey) nSum += entry[nValueIndex];
            }
            return nSum;
        }

        public static void ClearState(TargetableObjectData data)
        {
            if (data == null) return;
            States(data).Clear();
        }
    }

    public class StateValue
    {
        public TargetableObj m_pOwner;
        public int m_nBuffID;
    }

    public class IntStateValue : StateValue
    {
        public int value;
    }

    public class ListIntStateValue : StateValue
    {
        public List<int> value;
        public int FromType;
        public object FromData;
    }

    public class EntryStateValue : StateValue
    {
        public List<int[]> value = new List<int[]>();
    }

    /// <summary>States whose value is shared by several buffs.</summary>
    public static class ComState
    {
        public const int COM_ADD_BUFF_TIME = 1001;
    }

    public enum EComState
    {
        EComState_IgnoreChargeCountAndDamage = 2001,
    }

    /// <summary>States buffs put a target in; 12 is invincibility (BobmMgr skips it).</summary>
    public static class StateType
    {
        public const int Invincible = 12;
        public const int Bind = 20;
        public const int ArmorDamageReduction = 21;
        public const int ArmorBreakOverflowReduce = 22;
        public const int IgnoreDeath = 23;
        public const int IgnoreDamageNum = 24;
        public const int LimitDamage = 25;
        public const int NoAmmo = 26;
        public const int ImmuneAttr = 27;
        public const int MonsterUnselectable = 28;
        public const int ImmuneAttract = 29;
        public const int IgnoreDamageRange = 30;
        public const int ExBuffHarm = 31;
        public const int NoInterruptArmorRegen = 32;
        public const int MonsterSkillSelectionPause = 33;
        public const int FixationAttrMax = 34;
        public const int ChangeWeakPoint = 35;
        public const int MoveTimeLayer = 36;
        public const int ContinuousShootLayer = 37;
        public const int ChangePlayerMoveRange = 38;
        public const int RangeDamage = 39;
        public const int ConvertAttr = 40;
        public const int ChangeAttrBySlash = 141;
        public const int ChangeSkillTime = 50;
        public const int ChangeSkillRange = 51;
        public const int ChangeSkillWeaponAttr = 52;
        public const int ChangeClipCapacity = 53;
        public const int ChangeRefractAttr = 54;
        public const int ChangeScatterMuzzleProjectileAttr = 55;
        public const int ReturnBullet = 56;
        public const int ChangeScatter = 57;
        public const int ChangeSkillAttr = 58;
        public const int ChangeBulletCast = 59;
        public const int DescSkillInterval = 60;
        public const int IncreaseSkillConsume = 61;
        public const int ChangeWeaponLevel = 62;
        public const int ChangeSplitTriggerExecuteCount = 63;
        public const int ChangeSkillLauncherBullet = 64;
        public const int ChangeWeaponSkill = 65;
        public const int ChangeWeaponDestroySkill = 66;
        public const int ChangeWeaponShootSkill = 67;
        public const int ChangeProjectileActionExecuteCount = 68;
        public const int ChangeAttractionAreaAttr = 69;
        public const int ReplaceSkill = 70;
        public const int ReturnGrenadeNum = 71;
    }
}
