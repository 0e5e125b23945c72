namespace Mobile.Infrastructure.Analytic.Monitors
{
    /// <summary>
    /// Tells the analytics service the device's push token.
    /// </summary>
    public interface IAnalyticServiceDeviceTokenSender
    {
    }
}
