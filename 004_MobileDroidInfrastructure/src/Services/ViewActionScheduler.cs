using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Queues view work on the UI thread, behind what is queued already; work whose token is
    /// cancelled before it starts is skipped.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IViewActionScheduler))]
    public class ViewActionScheduler : IViewActionScheduler
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ViewActionScheduler(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void InvokeOrSchedule(Action action, InflatePriority priority, IPublicCancellationToken cancellationToken)
        {
            _uiThreadDispatcher.ExecuteAsync(action, cancellationToken.SystemThreadingToken);
        }
    }
}
