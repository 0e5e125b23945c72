using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
    /// <summary>
    /// The side of a cancellation token that may be handed out: it can be watched, not cancelled.
    /// </summary>
    public interface IPublicCancellationToken
    {
        CancellationToken SystemThreadingToken { get; }

        bool IsCanceled { get; }
    }
}
