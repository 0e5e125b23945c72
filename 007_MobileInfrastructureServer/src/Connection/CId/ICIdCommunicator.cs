using System.Threading;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    /// <summary>
    /// Sends requests to the CId server and gives their outcome as a promise.
    /// </summary>
    public interface ICIdCommunicator
    {
        /// <summary>
        /// Fails with the server's error, or with a connection error when no response came; a
        /// cancelled promise never completes.
        /// </summary>
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null);
    }
}
