namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// The troubleshooting entry for the identity server connection.
    /// </summary>
    public sealed class CIdConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
    }
}
