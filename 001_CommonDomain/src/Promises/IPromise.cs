using System;

namespace Common.Domain.Promises
{
    /// <summary>
    /// A result that comes later. Callbacks added after completion run at once.
    /// </summary>
    public interface IPromise<out TResult> where TResult : PromiseResult
    {
        IPromise<TResult> OnCompleted(Action<TResult> callback);

        /// <summary>
        /// Like <see cref="OnCompleted"/>, but the callback runs only for a successful result.
        /// </summary>
        IPromise<TResult> OnSuccess(Action<TResult> callback);

        /// <summary>
        /// Like <see cref="OnCompleted"/>, but the callback runs only for a failed result.
        /// </summary>
        IPromise<TResult> OnFailure(Action<TResult> callback);
    }
}
