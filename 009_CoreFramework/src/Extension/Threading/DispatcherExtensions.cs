using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Queues work at the normal priority with the app's own cancellation token.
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
    }
}
