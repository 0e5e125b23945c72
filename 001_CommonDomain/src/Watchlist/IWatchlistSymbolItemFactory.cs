using Common.Domain.Symbols;

namespace Common.Domain.Watchlist
{
    public interface IWatchlistSymbolItemFactory
    {
        /// <summary>
        /// The item shown from the saved row until the server symbol is loaded.
        /// </summary>
        IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento);

        IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel);
    }
}
