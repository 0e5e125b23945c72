using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// The strategies that the copy-trading server publishes, and the user's favourites among them.
    /// </summary>
    public interface IStrategyProvidersService
    {
        /// <summary>
        /// Raised after a strategy was added to or removed from the favourites.
        /// </summary>
        event Action FavoritesChanged;

        /// <summary>
        /// One page of the strategies whose name contains <paramref name="searchText"/> (all of
        /// them when it is empty).
        /// </summary>
        Task<IReadOnlyList<IStrategyProvider>> GetStrategyProvidersAsync(string searchText, int skip, int count, IPublicCancellationToken cancellationToken);

        Task<IReadOnlyList<IStrategyProvider>> GetFavoritesAsync(IPublicCancellationToken cancellationToken);

        Task SetIsFavoriteAsync(IStrategyProvider strategyProvider, bool isFavorite);
    }
}
