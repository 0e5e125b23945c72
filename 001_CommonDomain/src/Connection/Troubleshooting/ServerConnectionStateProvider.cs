namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// The troubleshooting entry for the trading server connection.
    /// </summary>
    public sealed class ServerConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
    }
}
