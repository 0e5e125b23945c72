/*
 * Checks that MultiPromise combines inner promises into one result. The result arrives only after
 * every inner promise has completed. Results are listed in the order the promises were given,
 * whatever order they completed in. One failed inner result makes the whole result fail. With no
 * inner promises, the combined result succeeds at once.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class MultiPromiseTests
    {
        private sealed class NumberResult : PromiseResult
        {
            /// <summary>
            /// succeed defaults to true, so a test only has to mark the failures.
            /// </summary>
            public NumberResult(int number, bool succeed = true) : base(succeed) => Number = number;

            public int Number { get; }
        }

        [Fact]
        public void ResultsKeepTheOrderOfThePromisesNotOfCompletion()
        {
            var first = new Promise<NumberResult>();
            var second = new Promise<NumberResult>();
            var multi = new MultiPromise<NumberResult>(new IPromise<NumberResult>[] { first, second }, CancellationToken.None);
            MultiPromiseResult<NumberResult> result = null;
            multi.OnCompleted(r => result = r);

            second.RaiseCompleted(new NumberResult(2));
            // One inner promise is still pending, so the combined handler has not run.
            Assert.Null(result);
            // The last pending promise completes with a failure, which finishes the combined
            // promise and makes it fail.
            first.RaiseCompleted(new NumberResult(1, false));

            Assert.Equal(new[] { 1, 2 }, result.Results.Select(r => r.Number));
            Assert.False(result.Succeed);
        }

        [Fact]
        public void NoPromisesSucceedsAtOnce()
        {
            var multi = new MultiPromise<NumberResult>(new IPromise<NumberResult>[0], CancellationToken.None);
            MultiPromiseResult<NumberResult> result = null;

            // With nothing to wait for, the handler runs during OnCompleted itself, so result is
            // set on the next line.
            multi.OnCompleted(r => result = r);

            Assert.True(result.Succeed);
            Assert.Empty(result.Results);
        }
    }
}
