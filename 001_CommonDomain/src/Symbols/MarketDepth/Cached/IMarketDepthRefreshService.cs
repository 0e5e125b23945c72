using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Requests a symbol's market depth from the server into the cache.
    /// </summary>
    public interface IMarketDepthRefreshService : IReadyStatusProvider
    {
        IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel);
    }
}
