/*
 * The base for the strategies tabs: it holds the observable list of rows, the card view-mode flag,
 * the search panel and the visibility of the empty-list text. Derived tabs supply the title and
 * the loading state, and they react to search changes in OnSearchTextChanged, which the base calls
 * whenever the panel reports a new SearchText. When they have loaded providers, they pass them to
 * ShowStrategyProviders, which wraps each one in a StrategyProviderListItemViewModel on the UI
 * thread and then refreshes the empty-list text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// What both strategies tabs share: the list, the view mode, the search panel and the
    /// no-strategies text.
    /// </summary>
    public abstract class StrategyProvidersTabViewModelBase : ViewModel, IStrategyProvidersTabViewModel
    {
        #region Fields

        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private bool _isViewModeUseCard;

        #endregion

        protected StrategyProvidersTabViewModelBase(IStrategyProvidersService strategyProvidersService, IMobileRelayCommandFactory mobileRelayCommandFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            StrategyProvidersService = strategyProvidersService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            var searchViewModel = new StrategyProvidersSearchViewModel(mobileRelayCommandFactory);
            // Subscribed for the whole life of the tab, so every search change after construction
            // reaches the derived class.
            searchViewModel.PropertyChanged += OnSearchViewModelPropertyChanged;
            SearchViewModel = searchViewModel;
        }

        #region Properties

        public abstract string Title { get; }

        public bool IsViewModeUseCard
        {
            get => _isViewModeUseCard;
            set => SetProperty(ref _isViewModeUseCard, value);
        }

        public ObservableCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; } = new ObservableCollection<IStrategyProviderListItemViewModel>();

        /// <summary>
        /// False while the first page loads, so the text does not flash before any results arrive.
        /// The base raises a change for it only after ShowStrategyProviders has updated the list.
        /// </summary>
        public bool IsNoStrategiesFoundTextVisible => !IsLoadingFirstPage && StrategyProviders.Count == 0;

        public IStrategyProvidersSearchViewModel SearchViewModel { get; }

        protected IStrategyProvidersService StrategyProvidersService { get; }

        protected abstract bool IsLoadingFirstPage { get; }

        #endregion

        #region Protected Methods

        protected abstract void OnSearchTextChanged();

        /// <summary>
        /// Replaces the list's entries, or adds to them when <paramref name="append"/> is set, on the UI
        /// thread, where the views read the list.
        /// </summary>
        protected void ShowStrategyProviders(IEnumerable<IStrategyProvider> strategyProviders, bool append)
        {
            // The sequence is enumerated once, here on the caller's thread, and not later inside
            // the dispatched action.
            var shown = strategyProviders.ToArray();
            // The returned task is not awaited, so callers must not assume the list has changed
            // when this method returns.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (!append)
                {
                    StrategyProviders.Clear();
                }

                foreach (var strategyProvider in shown)
                {
                    // Each provider gets a new row that shares the service and the command
                    // factory. Appended providers are not checked against rows already in the
                    // list, so a provider passed twice shows twice.
                    StrategyProviders.Add(new StrategyProviderListItemViewModel(strategyProvider, StrategyProvidersService, _mobileRelayCommandFactory));
                }

                // Raised after the list changes, so the empty text follows the new count.
                RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
            });
        }

        #endregion

        #region Private Methods

        private void OnSearchViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other properties of the search panel are ignored.
            if (e.PropertyName == nameof(IStrategyProvidersSearchViewModel.SearchText))
            {
                OnSearchTextChanged();
            }
        }

        #endregion
    }
}
