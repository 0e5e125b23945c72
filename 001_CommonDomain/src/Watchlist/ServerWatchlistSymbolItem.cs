namespace Common.Domain.Watchlist
{
    /// <summary>
    /// A watchlist row of a symbol loaded from the server; it holds nothing to release yet.
    /// </summary>
    public sealed class ServerWatchlistSymbolItem : IWatchlistSymbolItem
    {
        public int SortOrder { get; set; }

        public void Dispose()
        {
        }
    }
}
