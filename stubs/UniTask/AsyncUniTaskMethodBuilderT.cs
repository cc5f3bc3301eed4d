// Stands in for UniTask's AsyncUniTaskMethodBuilder<T>: builds `async UniTask<T>` methods over AsyncTaskMethodBuilder<T>.
using System;
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks.CompilerServices
{
    public partial struct AsyncUniTaskMethodBuilder<T>
    {
        AsyncTaskMethodBuilder<T> m_Builder;

        public static AsyncUniTaskMethodBuilder<T> Create() => new AsyncUniTaskMethodBuilder<T> { m_Builder = AsyncTaskMethodBuilder<T>.Create() };

        /// <summary>
        /// Wraps a System Task&lt;T&gt;, so the result can be awaited more than once, whereas a
        /// real UniTask&lt;T&gt; may be awaited only once.
        /// </summary>
        public UniTask<T> Task => new UniTask<T>(m_Builder.Task);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            m_Builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => m_Builder.SetStateMachine(stateMachine);
        public void SetResult(T result) => m_Builder.SetResult(result);
        public void SetException(Exception exception) => m_Builder.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
