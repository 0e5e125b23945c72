using System;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Runs view work now or, while the UI is busy, later by priority.
    /// </summary>
    public interface IViewActionScheduler
    {
        void InvokeOrSchedule(Action action, InflatePriority priority, IPublicCancellationToken cancellationToken);
    }
}
