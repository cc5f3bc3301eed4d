// Stands in for UniTask's AsyncUniTaskVoidMethodBuilder: builds `async UniTaskVoid` methods; a fault is logged.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Cysharp.Threading.Tasks.CompilerServices
{
    public partial struct AsyncUniTaskVoidMethodBuilder
    {
        AsyncTaskMethodBuilder m_Builder;

        public static AsyncUniTaskVoidMethodBuilder Create() => new AsyncUniTaskVoidMethodBuilder { m_Builder = AsyncTaskMethodBuilder.Create() };

        public UniTaskVoid Task => default;

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            m_Builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => m_Builder.SetStateMachine(stateMachine);
        public void SetResult() => m_Builder.SetResult();
        /// <summary>
        /// Logs every fault, OperationCanceledException included, whereas UniTask by default drops
        /// cancellations here and reports only other exceptions.
        /// </summary>
        public void SetException(Exception exception) => Debug.LogException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            m_Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
