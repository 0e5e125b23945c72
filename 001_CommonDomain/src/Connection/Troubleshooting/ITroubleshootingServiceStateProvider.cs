namespace Common.Domain.Connection.Troubleshooting
{
    /// <summary>
    /// One of the services whose state the troubleshooting screen lists.
    /// </summary>
    public interface ITroubleshootingServiceStateProvider
    {
    }
}
