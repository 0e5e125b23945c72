using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Deals
{
    /// <summary>
    /// The deals of the current account, as translated from the trading server's deal list; ready
    /// once they have loaded.
    /// </summary>
    public interface IDealHistoryRepository : IReadyStatusProvider
    {
        /// <summary>
        /// Empty while not ready.
        /// </summary>
        IReadOnlyList<IDeal> Deals { get; }
    }
}
