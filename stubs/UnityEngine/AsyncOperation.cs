// Stand-in for UnityEngine.AsyncOperation (Unity engine): the handle of an asynchronous engine operation, whose
// progress the operation that makes it sets.
namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
