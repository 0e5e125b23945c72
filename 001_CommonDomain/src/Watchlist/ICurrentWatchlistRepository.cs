using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Watchlist
{
    /// <summary>
    /// The watchlist the user has open, loaded from the server; ready once it has loaded.
    /// </summary>
    public interface ICurrentWatchlistRepository : IReadyStatusProvider
    {
        /// <summary>
        /// Null while not ready.
        /// </summary>
        IWatchlist Current { get; }

        /// <summary>
        /// Sends the watchlist's new symbols, in their order, to the server.
        /// </summary>
        void Save(IReadOnlyList<string> symbols);
    }
}
