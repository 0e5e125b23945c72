namespace Common.Domain.Connection
{
    /// <summary>
    /// Why a server connection was closed.
    /// </summary>
    public enum DisconnectReason
    {
        /// <summary>
        /// The app or the user asked for it.
        /// </summary>
        UserAction,

        /// <summary>
        /// The server or the proxy answered with an error.
        /// </summary>
        ConnectionError,

        /// <summary>
        /// The link dropped, or could not be opened.
        /// </summary>
        ConnectionLost
    }
}
