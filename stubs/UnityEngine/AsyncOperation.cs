// Stand-in for UnityEngine.AsyncOperation (Unity engine): the handle of an asynchronous engine operation.
namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
    }
}
