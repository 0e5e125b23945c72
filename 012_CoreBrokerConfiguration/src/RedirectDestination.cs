namespace Core.BrokerConfiguration
{
    /// <summary>
    /// A place that a partner's link redirects to.
    /// </summary>
    public sealed class RedirectDestination
    {
    }
}
