using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    public interface IRecyclerViewIdleService : IDisposable
    {
        /// <summary>
        /// Runs the action on the UI thread once no list has scrolled for a while; a cancelled
        /// action is dropped.
        /// </summary>
        void ExecuteWhenIdle(Action action, string operationLabel, IPublicCancellationToken cancellationToken);
    }
}
