namespace Common.Domain.Watchlist
{
    /// <summary>
    /// What is saved of a watchlist row.
    /// </summary>
    public class WatchlistSymbolMemento
    {
        public string SymbolName { get; set; }

        public int SortOrder { get; set; }
    }
}
