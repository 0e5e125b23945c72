using System.Collections.Generic;

namespace Common.Domain.Promises
{
    /// <summary>
    /// The results of several promises, in the order the promises were given.
    /// </summary>
    public class MultiPromiseResult<TResult> : PromiseResult where TResult : PromiseResult
    {
        public MultiPromiseResult(bool succeed, IReadOnlyList<TResult> results) : base(succeed)
        {
            Results = results;
        }

        public IReadOnlyList<TResult> Results { get; }
    }
}
