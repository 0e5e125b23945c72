/*
 * Shows the user's favourite strategy providers in a tab. One singular async operation loads the
 * whole list at construction and again whenever the favourites change. After each load the cached
 * list is filtered by the current search text and shown in place of what was there. IsLoading
 * drives the base class's first-page state and the no-strategies text, and Dispose unsubscribes
 * from the service and disposes the operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="IFavoriteStrategyProvidersTabViewModel" />
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFavoriteStrategyProvidersTabViewModel))]
    public sealed class FavoriteStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFavoriteStrategyProvidersTabViewModel, IDisposable
    {
        #region Fields

        private readonly ISingularAsyncOperation _loadOperation;
        /// <summary>
        /// Empty until the first load completes, so a search typed meanwhile shows nothing rather
        /// than failing.
        /// </summary>
        private IReadOnlyList<IStrategyProvider> _favorites = Array.Empty<IStrategyProvider>();
        private bool _isLoading;

        #endregion

        public FavoriteStrategyProvidersTabViewModel(IStrategyProvidersService strategyProvidersService, IMobileRelayCommandFactory mobileRelayCommandFactory, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUIThreadDispatcher uiThreadDispatcher)
            : base(strategyProvidersService, mobileRelayCommandFactory, uiThreadDispatcher)
        {
            _loadOperation = singularAsyncOperationFactory.Create(LoadAsync);
            // A star toggled on any list changes this one; it is loaded again.
            StrategyProvidersService.FavoritesChanged += OnFavoritesChanged;
            // The constructor and OnFavoritesChanged start the same operation; LoadAsync drops its
            // result when its token is cancelled.
            _loadOperation.Start();
        }

        #region Properties

        public override string Title => MobileStrings.Favorites;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (SetProperty(ref _isLoading, value))
                {
                    RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
                }
            }
        }

        protected override bool IsLoadingFirstPage => IsLoading;

        #endregion

        #region Public Methods

        public void Dispose()
        {
            StrategyProvidersService.FavoritesChanged -= OnFavoritesChanged;
            _loadOperation.Dispose();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The favourites are few and all loaded: the search filters them here, by name, in any case.
        /// </summary>
        protected override void OnSearchTextChanged()
        {
            var searchText = SearchViewModel.SearchText;
            // A provider with a null name never matches, because the lifted comparison of null
            // with 0 is false. An empty search text matches every named provider, since IndexOf of
            // an empty string returns 0.
            ShowStrategyProviders(_favorites.Where(s => s.Name?.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0), append: false);
        }

        #endregion

        #region Private Methods

        private void OnFavoritesChanged()
        {
            _loadOperation.Start();
        }

        private async Task LoadAsync(IPublicCancellationToken cancellationToken)
        {
            IsLoading = true;
            var favorites = await StrategyProvidersService.GetFavoritesAsync(cancellationToken);
            // A cancelled run returns without touching the list or IsLoading, so the cached
            // favourites are always those of the last completed load.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            _favorites = favorites;
            IsLoading = false;
            // The current search is applied again to the new list, so a filter typed during
            // loading takes effect.
            OnSearchTextChanged();
        }

        #endregion
    }
}
