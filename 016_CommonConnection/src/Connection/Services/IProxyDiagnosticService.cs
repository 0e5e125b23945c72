using System.Threading;
using Common.Domain.Promises;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// Checks that a connection through a proxy reaches the CId server.
    /// </summary>
    public interface IProxyDiagnosticService
    {
        /// <summary>
        /// Succeeds with the session id the server gives the connection.
        /// </summary>
        IPromise<ValuePromiseResult<string>> CheckProxyStatusAsync(ICIdCommunicator communicator, CancellationToken cancellationToken);
    }
}
