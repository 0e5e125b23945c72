using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Async
{
    /// <summary>
    /// Runs queued actions on <see cref="MainThread"/>, in the order they were queued.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainThreadDispatcher))]
    public sealed class MainThreadDispatcher : IMainThreadDispatcher
    {
        public Task ExecuteAsync(Action action, CancellationToken cancellationToken = default)
        {
            return MainThread.TaskFactory.StartNew(action, cancellationToken);
        }

        /// <summary>
        /// Every priority joins the one queue, so the action runs after the work already queued.
        /// </summary>
        public Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(action, cancellationToken);
        }

        public Task ExecuteAsync(Action action, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
        {
            return ExecuteAsync(action, cancellationToken.SystemThreadingToken);
        }
    }
}
