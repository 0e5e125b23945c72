using System.Threading.Tasks;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    /// <summary>
    /// Fetches a proxy list published at a URL.
    /// </summary>
    public interface IProxyListDownloader
    {
        Task<IProxyConfiguration> GetProxyListAsync(string url, IPublicCancellationToken cancellationToken);
    }
}
