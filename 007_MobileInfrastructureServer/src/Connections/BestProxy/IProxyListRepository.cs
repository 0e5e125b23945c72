using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    /// <summary>
    /// Gives the proxies to try, best first.
    /// </summary>
    public interface IProxyListRepository
    {
        Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForCidAsync(IPublicCancellationToken cancellationToken);
    }
}
