using System;

namespace JalveDex
{
    /// <summary>Something the AI can hate and aim at.</summary>
    public interface ITarget
    {
        HaterComponent HaterComponent { get; }
    }

    /// <summary>The hate a target has drawn, one slot a HatredType.</summary>
    public class HaterComponent
    {
        public int[] HouCha_Hate = new int[Enum.GetValues(typeof(HatredType)).Length];
    }
}
