using System.Threading;

namespace Core.Framework.Extension.Extensions
{
    public static class CancellationTokenSourceExtensions
    {
        /// <summary>
        /// Cancels the source, so every token it gave out is cancelled, then disposes it.
        /// </summary>
        public static void CancelAndDispose(this CancellationTokenSource source)
        {
            source.Cancel();
            source.Dispose();
        }
    }
}
