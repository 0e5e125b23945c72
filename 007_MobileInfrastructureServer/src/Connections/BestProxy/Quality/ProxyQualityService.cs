using System.Collections.Generic;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Quality
{
    /// <summary>
    /// Keeps the counts for the app's run. Used on the main thread only.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProxyQualityService))]
    public sealed class ProxyQualityService : IProxyQualityService
    {
        private readonly Dictionary<IProxyInfo, int> _errorCounts = new Dictionary<IProxyInfo, int>();

        public void AddError(IProxyInfo proxyInfo)
        {
            _errorCounts[proxyInfo] = GetErrorCount(proxyInfo) + 1;
        }

        public int GetErrorCount(IProxyInfo proxyInfo)
        {
            return _errorCounts.TryGetValue(proxyInfo, out var count) ? count : 0;
        }
    }
}
