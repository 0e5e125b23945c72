using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Queues work with the app's own cancellation token, at the normal or a given priority.
    /// </summary>
    public static class DispatcherExtensions
    {
        /// <summary>
        /// The action is skipped when the token is cancelled before it starts.
        /// </summary>
        public static Task ExecuteAsync(this IUIThreadDispatcher dispatcher, Action action, IPublicCancellationToken cancellationToken)
        {
            return dispatcher.ExecuteAsync(action, cancellationToken.SystemThreadingToken);
        }

        /// <summary>
        /// The action is skipped when the token is cancelled before it starts.
        /// </summary>
        public static Task ExecuteAsync(this IMainThreadDispatcher dispatcher, Action action, IPublicCancellationToken cancellationToken)
        {
            return dispatcher.ExecuteAsync(action, cancellationToken.SystemThreadingToken);
        }

        /// <summary>
        /// The action is skipped when the token is cancelled before it starts.
        /// </summary>
        public static Task ExecuteAsync(this IUIThreadDispatcher dispatcher, Action action, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
        {
            return dispatcher.ExecuteAsync(action, priority, cancellationToken.SystemThreadingToken);
        }

        /// <summary>
        /// The action is skipped when the token is cancelled before it starts.
        /// </summary>
        public static Task ExecuteAsync(this IMainThreadDispatcher dispatcher, Action action, DispatcherPriority priority, IPublicCancellationToken cancellationToken)
        {
            return dispatcher.ExecuteAsync(action, priority, cancellationToken.SystemThreadingToken);
        }
    }
}
