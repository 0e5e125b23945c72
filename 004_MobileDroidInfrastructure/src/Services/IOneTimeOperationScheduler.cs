using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    public interface IOneTimeOperationScheduler
    {
        /// <summary>
        /// Queues the operation on the UI thread unless an operation with the same key has already
        /// run to its end.
        /// </summary>
        void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken);
    }
}
