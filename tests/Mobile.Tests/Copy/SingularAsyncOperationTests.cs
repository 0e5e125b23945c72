/*
 * Checks that SingularAsyncOperation runs one body at a time and gives each Start a fresh
 * cancellation token. The _runs list records these tokens so the tests can see which runs were
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;
using Xunit;

namespace Mobile.Tests.Copy
{
    public sealed class SingularAsyncOperationTests
    {
        private readonly List<IPublicCancellationToken> _runs = new List<IPublicCancellationToken>();

        private ISingularAsyncOperation Create(Func<Task> body)
        {
            return new SingularAsyncOperationFactory(new PrivateCancellationTokenFactory()).Create(token =>
            {
                _runs.Add(token);
                return body();
            });
        }

        [Fact]
        public void EachStartCancelsTheRunBeforeItAndDisposeCancelsTheLast()
        {
            // The body never completes, so the second Start cancels a run that is still pending.
            var pending = new TaskCompletionSource<object>();
            var operation = Create(() => pending.Task);

            operation.Start();
            operation.Start();
            Assert.True(operation.IsRunning);
            Assert.True(_runs[0].IsCanceled);
            Assert.False(_runs[1].IsCanceled);

            // Dispose cancels the last run, and any later Start calls nothing.
            operation.Dispose();
            operation.Start();
            Assert.True(_runs[1].IsCanceled);
            Assert.Equal(2, _runs.Count);
            Assert.False(operation.IsRunning);
        }

        [Fact]
        public void TheOuterTokenCancelsOnlyItsRun()
        {
            var operation = Create(() => new TaskCompletionSource<object>().Task);
            var outer = new PrivateCancellationToken();

            // Cancelling the outer token cancels only the run that was started with it.
            operation.Start(outer.PublicToken);
            outer.Cancel();

            Assert.True(_runs[0].IsCanceled);
            operation.Start();
            Assert.False(_runs[1].IsCanceled);
        }

        [Fact]
        public void AFailedRunEndsWithoutThrowingAndTheNextStartRunsAgain()
        {
            // The body throws before it returns a task. Start does not rethrow, and the next Start
            // calls the body again.
            var operation = Create(() => throw new InvalidOperationException("server gone"));

            operation.Start();
            Assert.False(operation.IsRunning);
            operation.Start();

            Assert.Equal(2, _runs.Count);
        }
    }
}
