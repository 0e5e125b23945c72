namespace Common.Domain.Connection
{
    /// <summary>
    /// A broker's own proxy list, from before the shared list. No build fills one any more.
    /// </summary>
    public sealed class BrokerProxyConfiguration
    {
    }
}
