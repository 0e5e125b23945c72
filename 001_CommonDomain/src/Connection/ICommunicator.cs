using Common.Domain.Application.Ready;
using Common.Domain.Server;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Sends requests over a server connection; ready while the connection is up.
    /// </summary>
    public interface ICommunicator : IReadyStatusProvider
    {
        IServerRequest SendRequest(object request);
    }
}
