namespace Common.Domain.Connection
{
    /// <summary>
    /// Why a server connection was closed.
    /// </summary>
    public enum DisconnectReason
    {
        UserAction,
        ConnectionError,
        ConnectionLost
    }
}
