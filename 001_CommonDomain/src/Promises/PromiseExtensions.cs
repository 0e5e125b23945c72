using System;

namespace Common.Domain.Promises
{
    public static class PromiseExtensions
    {
        /// <summary>
        /// Gives a promise completed with the source's result converted: by
        /// <paramref name="onSuccess"/> for a successful result, else by <paramref name="onFailure"/>.
        /// </summary>
        public static IPromise<TNewResult> ConvertResult<TResult, TNewResult>(this IPromise<TResult> promise,
            Func<TResult, TNewResult> onSuccess, Func<TResult, TNewResult> onFailure)
            where TResult : PromiseResult where TNewResult : PromiseResult
        {
            var converted = new Promise<TNewResult>();
            promise.OnCompleted(r => converted.RaiseCompleted(r.Succeed ? onSuccess(r) : onFailure(r)));
            return converted;
        }

        /// <summary>
        /// Completes <paramref name="target"/> with the promise's result when it comes.
        /// </summary>
        public static void Complete<TResult>(this IPromise<TResult> promise, Promise<TResult> target) where TResult : PromiseResult
        {
            promise.OnCompleted(target.RaiseCompleted);
        }
    }
}
