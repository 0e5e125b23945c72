using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// Tokens that no caller holds the cancelling side of.
    /// </summary>
    public sealed class PublicCancellationToken : IPublicCancellationToken
    {
        /// <summary>
        /// A token that is never cancelled.
        /// </summary>
        public static readonly IPublicCancellationToken None = new PublicCancellationToken();

        private PublicCancellationToken()
        {
        }

        public CancellationToken SystemThreadingToken => CancellationToken.None;

        public bool IsCanceled => false;
    }
}
