/*
 * Builds watchlist entries. A saved memento gives a cached entry that keeps its sort order, and a
 * server symbol gives a server entry.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// It is registered as one shared instance for IWatchlistSymbolItemFactory and keeps no state
    /// between calls.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IWatchlistSymbolItemFactory))]
    public sealed class WatchlistSymbolItemFactory : IWatchlistSymbolItemFactory
    {
        public IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento)
        {
            return new CachedWatchlistSymbolItem { SortOrder = memento.SortOrder };
        }

        public IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel)
        {
            return new ServerWatchlistSymbolItem();
        }
    }
}
