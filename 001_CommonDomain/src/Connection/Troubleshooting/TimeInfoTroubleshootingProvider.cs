namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// The troubleshooting entry for the device and server time.
    /// </summary>
    public sealed class TimeInfoTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
    }
}
