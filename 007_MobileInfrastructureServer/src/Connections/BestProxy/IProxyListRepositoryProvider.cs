namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    /// <summary>
    /// Gives the proxy list repository in use.
    /// </summary>
    public interface IProxyListRepositoryProvider
    {
        IProxyListRepository Repository { get; }
    }
}
