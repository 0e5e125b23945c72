using System;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The link to the identity server: opened and closed on demand, reporting each change.
    /// </summary>
    public interface ICIdConnection
    {
        /// <summary>
        /// Raised once the link is open.
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Raised when the link closes, or when opening it fails.
        /// </summary>
        event Action<DisconnectReason> Disconnected;

        void Connect();

        void Disconnect(DisconnectReason disconnectReason);
    }
}
