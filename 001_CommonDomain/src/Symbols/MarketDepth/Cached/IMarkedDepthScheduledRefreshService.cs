using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Keeps the market depth of the added symbols fresh, refreshing them one after another.
    /// </summary>
    public interface IMarkedDepthScheduledRefreshService : IReadyStatusProvider, IDisposable
    {
        void AddSymbol(ISymbol symbolModel);

        void RemoveSymbol(ISymbol symbolModel);
    }
}
