using System;
using System.Collections.Generic;
using System.Threading;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise completed by its owner through <see cref="RaiseCompleted"/>. Once its cancellation
    /// token is cancelled it never completes, so no callback runs after that.
    /// </summary>
    public class Promise<TResult> : IPromise<TResult> where TResult : PromiseResult
    {
        private readonly CancellationToken _cancellationToken;
        private List<Action<TResult>> _callbacks = new List<Action<TResult>>();
        private TResult _result;

        /// <summary>
        /// A promise that is already completed with the given result.
        /// </summary>
        public Promise(TResult result)
        {
            RaiseCompleted(result);
        }

        public Promise(CancellationToken? cancellationToken = null)
        {
            _cancellationToken = cancellationToken ?? CancellationToken.None;
        }

        public Promise(IPublicCancellationToken publicCancellationToken) : this(publicCancellationToken.SystemThreadingToken)
        {
        }

        public bool IsCompleted => _callbacks == null;

        public IPromise<TResult> OnCompleted(Action<TResult> callback)
        {
            if (IsCompleted)
            {
                callback(_result);
            }
            else
            {
                _callbacks.Add(callback);
            }

            return this;
        }

        public IPromise<TResult> OnSuccess(Action<TResult> callback)
        {
            return OnCompleted(r =>
            {
                if (r.Succeed)
                {
                    callback(r);
                }
            });
        }

        public IPromise<TResult> OnFailure(Action<TResult> callback)
        {
            return OnCompleted(r =>
            {
                if (!r.Succeed)
                {
                    callback(r);
                }
            });
        }

        /// <summary>
        /// Completes the promise and runs its callbacks in the order they were added. Only the first
        /// call counts; a call after cancellation is dropped.
        /// </summary>
        public void RaiseCompleted(TResult result)
        {
            if (IsCompleted || _cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _result = result;
            var callbacks = _callbacks;
            _callbacks = null;
            foreach (var callback in callbacks)
            {
                callback(result);
            }
        }
    }
}
