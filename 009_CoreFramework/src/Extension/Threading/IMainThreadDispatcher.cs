using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Runs work on the main thread, on which the domain runs, one action after another.
    /// </summary>
    public interface IMainThreadDispatcher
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
