// Stands in for UniTask's UniTaskVoid (Cysharp.Threading.Tasks): a fire-and-forget async method; its faults are logged.
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks.CompilerServices;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly partial struct UniTaskVoid
    {
        public void Forget()
        {
        }
    }
}
