/*
 * Orders the proxies from the build configuration by how many errors the quality service has
 * counted for each, so proxies that failed less come first. The work is synchronous, and the
 * returned task is already complete.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Connections.BestProxy.Quality;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    /// <summary>
    /// The proxies of the build's list, those that failed less often first; among equals the
    /// list's order holds.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProxyListRepository))]
    public sealed class ProxyListRepository : IProxyListRepository
    {
        private readonly IProxyListsBuildConfiguration _proxyListsBuildConfiguration;
        private readonly IProxyQualityService _proxyQualityService;

        public ProxyListRepository(IProxyListsBuildConfiguration proxyListsBuildConfiguration, IProxyQualityService proxyQualityService)
        {
            _proxyListsBuildConfiguration = proxyListsBuildConfiguration;
            _proxyQualityService = proxyQualityService;
        }

        public Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForCidAsync(IPublicCancellationToken cancellationToken)
        {
            // OrderBy is a stable sort, so proxies with equal counts keep their configured order.
            // ToArray fixes the counts as they are at call time. Example: counts 2, 0, 0 for A, B,
            // C give B, C, A.
            var proxies = _proxyListsBuildConfiguration.NewBPAConfiguration.Proxies.OrderBy(_proxyQualityService.GetErrorCount).ToArray();
            return Task.FromResult<IEnumerable<IProxyInfo>>(proxies);
        }
    }
}
