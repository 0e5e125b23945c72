using Common.Domain.Server;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Sends requests over a server connection.
    /// </summary>
    public interface ICommunicator
    {
        IServerRequest SendRequest(object request);
    }
}
