namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Sends the troubleshooting report that the last run left, if any.
    /// </summary>
    public interface ITrySendTroubleShootingReportService
    {
    }
}
