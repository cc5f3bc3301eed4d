// Stands in for UniTask's UniTask (Cysharp.Threading.Tasks, not served by a registry): an awaitable over a Task whose
// frame and time waits complete on the engine stand-in's player loop, so they run on the loop's thread.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks.CompilerServices;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        readonly Task m_Task;

        internal UniTask(Task task) { m_Task = task; }

        public static UniTask CompletedTask => default;

        public Awaiter GetAwaiter() => new Awaiter(m_Task ?? Task.CompletedTask);

        public void Forget()
        {
            m_Task?.ContinueWith(t => Debug.LogException(t.Exception.InnerException),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }

        public static UniTask Yield() => Yield(PlayerLoopTiming.Update);

        public static UniTask Yield(PlayerLoopTiming timing) => WaitOnLoop(() => true, timing);

        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update)
        {
            int left = delayFrameCount;
            return WaitOnLoop(() => --left <= 0, delayTiming);
        }

        public static UniTask Delay(int millisecondsDelay)
        {
            float until = Time.time + millisecondsDelay / 1000f;
            return WaitOnLoop(() => Time.time >= until, PlayerLoopTiming.Update);
        }

        static UniTask WaitOnLoop(Func<bool> done, PlayerLoopTiming timing)
        {
            var source = new TaskCompletionSource();
            var waits = timing == PlayerLoopTiming.FixedUpdate ? PlayerLoop.s_FixedUpdateWaits : PlayerLoop.s_UpdateWaits;
            waits.Add(() =>
            {
                if (!done()) return false;
                source.SetResult();
                return true;
            });
            return new UniTask(source.Task);
        }

        /// <summary>
        /// The continuation runs where the wait completes (on the player loop's thread), whatever
        /// synchronization context the awaiting code had.
        /// </summary>
        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly Task m_Task;
            readonly ConfiguredTaskAwaitable.ConfiguredTaskAwaiter m_Awaiter;

            internal Awaiter(Task task) { m_Task = task; m_Awaiter = task.ConfigureAwait(false).GetAwaiter(); }

            public bool IsCompleted => m_Awaiter.IsCompleted;
            public void GetResult() => m_Awaiter.GetResult();
            public void OnCompleted(Action continuation) => UnsafeOnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) =>
                m_Task.ContinueWith(_ => continuation(), System.Threading.CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
