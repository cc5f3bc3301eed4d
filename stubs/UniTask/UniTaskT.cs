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

        /// <summary>
        /// Backed by a Task&lt;T&gt;, this can be awaited more than once, whereas UniTask&lt;T&gt;
        /// allows only a single await.
        /// </summary>
        public Awaiter GetAwaiter() => new Awaiter(m_Task ?? Task.FromResult(default(T)));

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Task<T> m_Task;
            readonly ConfiguredTaskAwaitable<T>.ConfiguredTaskAwaiter m_Awaiter;

            internal Awaiter(Task<T> task) { m_Task = task; m_Awaiter = task.ConfigureAwait(false).GetAwaiter(); }

            public bool IsCompleted => m_Awaiter.IsCompleted;
            public T GetResult() => m_Awaiter.GetResult();
            // as UniTask.Awaiter: the continuation runs where the wait completes
            public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) =>
                m_Task.ContinueWith(_ => continuation(), System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
