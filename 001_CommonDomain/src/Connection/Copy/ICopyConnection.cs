using System.Threading;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Connection.Copy
{
    /// <summary>
    /// The identity-server link as the copy connection uses it: it sends requests and hands back
    /// their responses.
    /// </summary>
    public interface ICopyConnection
    {
        /// <summary>
        /// Completes with the response, or with the error the request ended with.
        /// </summary>
        IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null);
    }
}
