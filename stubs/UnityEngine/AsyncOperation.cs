// Stands in for the Unity engine's AsyncOperation: a background job's progress, which the job that makes it sets.
namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
