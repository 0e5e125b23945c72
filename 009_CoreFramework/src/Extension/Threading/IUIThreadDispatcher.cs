using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Runs work on the UI thread, one action after another.
    /// </summary>
    public interface IUIThreadDispatcher
    {
        /// <summary>
        /// Queues the action; it is skipped when the token is cancelled before it starts.
        /// </summary>
        Task ExecuteAsync(Action action, CancellationToken cancellationToken = default);

        /// <summary>
        /// Queues the action at the given priority; it is skipped when the token is cancelled
        /// before it starts.
        /// </summary>
        Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken = default);
    }
}
