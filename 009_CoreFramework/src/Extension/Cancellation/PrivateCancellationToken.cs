/*
 * Pairs one CancellationTokenSource with both sides of a token: whoever holds the private side can
 * cancel, while PublicToken returns this same object typed as the public interface.
 */
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// A cancellation token over a <see cref="CancellationTokenSource"/>; it is its own public side.
    /// </summary>
    public sealed class PrivateCancellationToken : IPrivateCancellationToken, IPublicCancellationToken
    {
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public IPublicCancellationToken PublicToken => this;

        public CancellationToken SystemThreadingToken => _cancellationTokenSource.Token;

        public bool IsCanceled => _cancellationTokenSource.IsCancellationRequested;

        public void Cancel()
        {
            // CancellationTokenSource.Cancel runs callbacks registered on SystemThreadingToken
            // synchronously on the calling thread.
            _cancellationTokenSource.Cancel();
        }

        public void TryCancel()
        {
            if (!IsCanceled)
            {
                Cancel();
            }
        }
    }
}
