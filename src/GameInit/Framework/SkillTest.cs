namespace GameInit.Framework
{
    /// <summary>
    /// Debug settings: a map, a skill to cast with key A, and the cap on sounds playing at once. 0 means
    /// not set.
    /// </summary>
    public class SkillTest
    {
        public static SkillTest Instance { get; } = new SkillTest();

        public int MapId;
        public int SkillId;
        public int SkillLevel;
        public int SoundMax = 5;
    }
}
