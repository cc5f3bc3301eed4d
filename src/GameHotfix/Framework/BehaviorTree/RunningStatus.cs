namespace GameHotfix.Framework
{
    /// <summary>
    /// What a node's update returns.
    /// </summary>
    public class RunningStatus
    {
        public const int Failure = -1;
        public const int Running = 0;
        public const int Success = 1;
    }

    /// <summary>
    /// The same statuses under the name the skill nodes use.
    /// </summary>
    public class BTWorkingStatus : RunningStatus
    {
    }
}
