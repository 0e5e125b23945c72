using System;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// Holds a watchlist row's item, which changes when the server symbol replaces the saved one.
    /// </summary>
    public interface IWatchlistSymbolWrapper : IDisposable
    {
        event Action SymbolItemChanged;

        IWatchlistSymbolItem WatchlistSymbolItem { get; }
    }
}
