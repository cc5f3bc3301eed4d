// Stands in for UniTask's UniTask<T> (Cysharp.Threading.Tasks): an awaitable result over a Task<T>.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks.CompilerServices;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly partial struct UniTask<T>
    {
        readonly Task<T> m_Task;

        internal UniTask(Task<T> task) { m_Task = task; }

        public Awaiter GetAwaiter() => new Awaiter(m_Task ?? Task.FromResult(default(T)));

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly ConfiguredTaskAwaitable<T>.ConfiguredTaskAwaiter m_Awaiter;

            internal Awaiter(Task<T> task) { m_Awaiter = task.ConfigureAwait(false).GetAwaiter(); }

            public bool IsCompleted => m_Awaiter.IsCompleted;
            public T GetResult() => m_Awaiter.GetResult();
            public void OnCompleted(Action continuation) => m_Awaiter.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => m_Awaiter.UnsafeOnCompleted(continuation);
        }
    }
}
