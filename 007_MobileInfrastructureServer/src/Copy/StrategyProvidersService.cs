/*
 * Searches and pages through strategies, lists the user's favourites, sets or clears a favourite,
 * and fetches a strategy's ROI. Each of these goes through the base class's SendAsync or
 * GetRoiAsync on the copy connection. Every list result is made of newly built StrategyProvider
 * objects. Methods that take a strategy cast it back to StrategyProvider to read its server Id, so
 * any other IStrategyProvider makes them throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection.Copy;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Roi;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Connection.Copy.States;

namespace Mobile.Infrastructure.Server.Copy
{
    /// <summary>
    /// The strategies, the user's favourites among them and their ROI, from the copy-trading server.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IStrategyProvidersService), typeof(IStrategyProviderRoiService))]
    public sealed class StrategyProvidersService : CopyServerServiceBase, IStrategyProvidersService, IStrategyProviderRoiService
    {
        #region Construction

        public StrategyProvidersService(ICopyConnection connection, ICopyStateMachine stateMachine)
            : base(connection, stateMachine)
        {
        }

        #endregion

        #region Implementation of IStrategyProvidersService

        public event Action FavoritesChanged;

        public Task<IReadOnlyList<IStrategyProvider>> GetStrategyProvidersAsync(string searchText, int skip, int count, IPublicCancellationToken cancellationToken)
        {
            // A null search text is sent as empty text. Skip and count are passed through as
            // given.
            return GetAsync(new ProtoCopyStrategyProvidersReq { SearchText = searchText ?? string.Empty, Skip = skip, Count = count }, cancellationToken);
        }

        public Task<IReadOnlyList<IStrategyProvider>> GetFavoritesAsync(IPublicCancellationToken cancellationToken)
        {
            // Only FavoritesOnly is set, so the search text, skip and count keep their message
            // defaults.
            return GetAsync(new ProtoCopyStrategyProvidersReq { FavoritesOnly = true }, cancellationToken);
        }

        public async Task SetIsFavoriteAsync(IStrategyProvider strategyProvider, bool isFavorite)
        {
            // The answer's content is not used. FavoritesChanged is raised only after SendAsync
            // completes, so if SendAsync throws, no event is raised.
            await SendAsync<ProtoCopySetFavoriteRes>(new ProtoCopySetFavoriteReq { StrategyProviderId = ((StrategyProvider)strategyProvider).Id, IsFavorite = isFavorite });
            FavoritesChanged.Raise();
        }

        #endregion

        #region Implementation of IStrategyProviderRoiService

        public async Task<IReadOnlyList<Roi>> GetRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod period, IPublicCancellationToken cancellationToken)
        {
            // Sends only the strategy's id. The period and the actual sending are left to the base
            // class.
            return await GetRoiAsync(new ProtoCopyRoiReq { StrategyProviderId = ((StrategyProvider)strategyProvider).Id }, period, cancellationToken);
        }

        #endregion

        #region Methods

        private async Task<IReadOnlyList<IStrategyProvider>> GetAsync(ProtoCopyStrategyProvidersReq request, IPublicCancellationToken cancellationToken)
        {
            var response = await SendAsync<ProtoCopyStrategyProvidersRes>(request, cancellationToken);
            // Builds a new list of new wrappers on every call, in the order the server listed
            // them.
            return response.StrategyProvider.Select(strategyProvider => new StrategyProvider(strategyProvider)).ToList<IStrategyProvider>();
        }

        #endregion
    }
}
