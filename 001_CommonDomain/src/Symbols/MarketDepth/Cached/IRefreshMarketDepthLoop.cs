using System;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    /// <summary>
    /// Schedules the symbols' refreshes in turn: it raises <see cref="RefreshSymbolModel"/> for one
    /// symbol, and for the next once told to move on.
    /// </summary>
    public interface IRefreshMarketDepthLoop : IDisposable
    {
        event Action<ISymbol> RefreshSymbolModel;

        void AddSymbol(ISymbol symbolModel);

        void RemoveSymbol(ISymbol symbolModel);

        void TryMoveNext();

        void Clear();
    }
}
