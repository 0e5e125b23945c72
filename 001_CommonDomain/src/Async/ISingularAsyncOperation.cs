using System;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    /// <summary>
    /// An asynchronous operation of which at most one run counts at a time: each start cancels the
    /// run before it, so only the latest run's token stays uncancelled.
    /// </summary>
    public interface ISingularAsyncOperation : IDisposable
    {
        /// <summary>
        /// True from a start until that run ends or is cancelled.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Cancels the current run, if any, and starts a new one. Cancelling
        /// <paramref name="cancellationToken"/> cancels the new run too. After disposal it does
        /// nothing.
        /// </summary>
        void Start(IPublicCancellationToken cancellationToken = null);

        /// <summary>
        /// Cancels the current run, if any.
        /// </summary>
        void Cancel();
    }
}
