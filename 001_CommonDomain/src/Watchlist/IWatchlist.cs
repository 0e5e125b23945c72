using System.Collections.Generic;

namespace Common.Domain.Watchlist
{
    public interface IWatchlist
    {
        /// <summary>
        /// The names of the watchlist's symbols, in their order.
        /// </summary>
        IReadOnlyList<string> Symbols { get; }
    }
}
