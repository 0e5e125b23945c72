/*
 * Watchlist entry that has a settable sort order and must be disposed.
 */
using System;

namespace Common.Domain.Watchlist
{
    public interface IWatchlistSymbolItem : IDisposable
    {
        int SortOrder { get; set; }
    }
}
