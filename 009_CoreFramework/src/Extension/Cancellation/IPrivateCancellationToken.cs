using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// The owner's side of a cancellation token: it cancels, and hands out only its public side.
    /// </summary>
    public interface IPrivateCancellationToken
    {
        IPublicCancellationToken PublicToken { get; }

        /// <summary>
        /// The token of the public side, for APIs that take a system token.
        /// </summary>
        CancellationToken SystemThreadingToken { get; }

        void Cancel();

        /// <summary>
        /// Cancels unless already cancelled.
        /// </summary>
        void TryCancel();
    }
}
