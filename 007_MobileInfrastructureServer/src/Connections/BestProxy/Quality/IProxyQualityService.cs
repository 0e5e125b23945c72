using Common.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Quality
{
    /// <summary>
    /// Counts the failures of each proxy.
    /// </summary>
    public interface IProxyQualityService
    {
        void AddError(IProxyInfo proxyInfo);

        int GetErrorCount(IProxyInfo proxyInfo);
    }
}
