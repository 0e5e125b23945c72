namespace Common.Domain.Connection
{
    /// <summary>
    /// A broker's own proxy list; no build fills one.
    /// </summary>
    public sealed class BrokerProxyConfiguration
    {
    }
}
