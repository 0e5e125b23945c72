namespace Common.Domain.Watchlist
{
    /// <summary>
    /// A watchlist row built from what was saved; it holds nothing to release.
    /// </summary>
    public sealed class CachedWatchlistSymbolItem : IWatchlistSymbolItem
    {
        public int SortOrder { get; set; }

        public void Dispose()
        {
        }
    }
}
