using System;

namespace Common.Domain.Server
{
    /// <summary>
    /// A request sent to a server, completed by its response or by a failure.
    /// </summary>
    public interface IServerRequest
    {
        /// <summary>
        /// Raised once, when the response or the failure comes.
        /// </summary>
        event Action<OperationResultArgs> Complete;

        /// <summary>
        /// Raised once, when the response comes and is not an error.
        /// </summary>
        event Action Success;

        /// <summary>
        /// The id the response carries back, so that it finds its request.
        /// </summary>
        string ClientMessageId { get; }
    }
}
