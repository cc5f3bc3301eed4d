// Stands in for UniTask's AsyncUniTaskMethodBuilder: builds `async UniTask` methods over AsyncTaskMethodBuilder.
using System;
using System.Runtime.CompilerServices;

namespace Cysharp.Threading.Tasks.CompilerServices
{
    public partial struct AsyncUniTaskMethodBuilder
    {
        AsyncTaskMethodBuilder m_Builder;

        public static AsyncUniTaskMethodBuilder Create() => new AsyncUniTaskMethodBuilder { m_Builder = AsyncTaskMethodBuilder.Create() };

        /// <summary>
        /// Wraps a System Task, so the result can be awaited more than once, whereas a real UniTask
        /// may be awaited only once.
        /// </summary>
        public UniTask Task => new UniTask(m_Builder.Task);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            m_Builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => m_Builder.SetStateMachine(stateMachine);
        public void SetResult() => m_Builder.SetResult();
        public void SetException(Exception exception) => m_Builder.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
