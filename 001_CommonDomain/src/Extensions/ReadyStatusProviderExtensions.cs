/*
 * Helpers for reading or awaiting a provider's ready state.
 */
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.Extensions
{
    public static class ReadyStatusProviderExtensions
    {
        public static bool IsNotReady(this IReadyStatusProvider provider)
        {
            return !provider.IsReady;
        }

        /// <summary>
        /// Completes once the provider is ready: at once when it is, else on its next Ready event.
        /// </summary>
        public static async Task ReadyAsync(this IReadyStatusProvider provider, CancellationToken cancellationToken)
        {
            // Continuations run asynchronously, so the rest of ReadyAsync never runs inside the
            // provider's own event raise.
            var ready = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            void OnReady() => ready.TrySetResult(null);

            // The handler is subscribed before IsReady is checked, so a Ready event raised between
            // the check and the await is not lost.
            provider.Ready += OnReady;
            try
            {
                if (!provider.IsReady)
                {
                    // If cancellation comes first, WaitAsync throws an OperationCanceledException.
                    // The finally block still unsubscribes, exactly as it does on success.
                    await ready.Task.WaitAsync(cancellationToken);
                }
            }
            finally
            {
                provider.Ready -= OnReady;
            }
        }
    }
}
