namespace Common.Domain.Connection
{
    /// <summary>
    /// Chooses the proxies that take part in a selection.
    /// </summary>
    public interface IProxyFilter
    {
        bool Matches(IProxyInfo proxyInfo);
    }
}
