using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// The CId connection of the web-view sign-in. It tries the proxies one after another until one
    /// reaches the server, and is ready once the server has given it a session id.
    /// </summary>
    public interface IWebViewSignInConnection : ICIdCommunicator, ICommunicator, IReadyStatusProvider, IDisposable
    {
        /// <summary>
        /// Raised with the session id when the connection becomes ready.
        /// </summary>
        event Action<string> ConnectedAndReceivedSessionId;

        /// <summary>
        /// Raised when the connection is closed, or when no proxy could be reached.
        /// </summary>
        event Action<DisconnectReason> Disconnected;

        void Connect();

        void Disconnect(DisconnectReason disconnectReason = DisconnectReason.UserAction);
    }
}
