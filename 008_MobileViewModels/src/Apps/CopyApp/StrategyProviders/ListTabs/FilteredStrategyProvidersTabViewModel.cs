/*
 * Pages strategy providers from the server twenty at a time for the current search text, using one
 * singular operation for the first page and another for later pages. A search change restarts the
 * first-page load, which cancels any next-page load and replaces the list; the show-more command
 * appends the following page. Two loading-status view models keep the whole-list spinner apart
 * from the footer's spinner. The footer stays visible only while the last page came back full.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Threading;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="IFilteredStrategyProvidersTabViewModel" />
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFilteredStrategyProvidersTabViewModel))]
    public sealed class FilteredStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFilteredStrategyProvidersTabViewModel
    {
        #region Constants

        /// <summary>
        /// Also the test for more pages: a page of exactly 20 shows the footer, and anything fewer
        /// hides it.
        /// </summary>
        private const int PageSize = 20;

        #endregion

        #region Fields

        private readonly LoadingStatusViewModel _footerViewModel = new LoadingStatusViewModel();
        private readonly ISingularAsyncOperation _loadFirstPageOperation;
        private readonly LoadingStatusViewModel _loadingStatusViewModel = new LoadingStatusViewModel();
        private readonly ISingularAsyncOperation _loadNextPageOperation;
        private bool _isFooterVisible;

        #endregion

        public FilteredStrategyProvidersTabViewModel(IStrategyProvidersService strategyProvidersService, IMobileRelayCommandFactory mobileRelayCommandFactory, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUIThreadDispatcher uiThreadDispatcher)
            : base(strategyProvidersService, mobileRelayCommandFactory, uiThreadDispatcher)
        {
            _loadFirstPageOperation = singularAsyncOperationFactory.Create(LoadFirstPageAsync);
            _loadNextPageOperation = singularAsyncOperationFactory.Create(LoadNextPageAsync);
            // A page is asked for only while a next one may exist and none is on its way.
            ShowMoreCommand = mobileRelayCommandFactory.Create(() => _loadNextPageOperation.Start(), () => IsFooterVisible && !_loadNextPageOperation.IsRunning && !_loadingStatusViewModel.IsLoading, true);
            _loadFirstPageOperation.Start();
        }

        #region Properties

        public override string Title => MobileStrings.Strategies;

        public ILoadingStatusViewModel LoadingStatusViewModel => _loadingStatusViewModel;

        public ILoadingStatusViewModel FooterViewModel => _footerViewModel;

        public bool IsFooterVisible
        {
            get => _isFooterVisible;
            private set => SetProperty(ref _isFooterVisible, value);
        }

        public IMobileCommand ShowMoreCommand { get; }

        protected override bool IsLoadingFirstPage => _loadingStatusViewModel.IsLoading;

        #endregion

        #region Protected Methods

        /// <summary>
        /// The server searches: a new text starts the list again from its first page.
        /// </summary>
        protected override void OnSearchTextChanged()
        {
            _loadFirstPageOperation.Start();
        }

        #endregion

        #region Private Methods

        private async Task LoadFirstPageAsync(IPublicCancellationToken cancellationToken)
        {
            // The next-page load is cancelled first, so a page for the old text cannot be appended
            // to the new list.
            _loadNextPageOperation.Cancel();
            // The footer spinner is reset here because a cancelled next-page load returns without
            // clearing it.
            _footerViewModel.IsLoading = false;
            _loadingStatusViewModel.IsLoading = true;
            // Raised here because IsLoadingFirstPage reads _loadingStatusViewModel, not a property
            // of this view model.
            RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
            var page = await StrategyProvidersService.GetStrategyProvidersAsync(SearchViewModel.SearchText, 0, PageSize, cancellationToken);
            // A newer text started another load, which shows its own result.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            _loadingStatusViewModel.IsLoading = false;
            // For example, a full page of 20 keeps the footer visible, while 13 results hide it.
            // When the total is an exact multiple of 20, the footer stays until a later request
            // returns an empty page.
            IsFooterVisible = page.Count == PageSize;
            ShowStrategyProviders(page, append: false);
        }

        private async Task LoadNextPageAsync(IPublicCancellationToken cancellationToken)
        {
            _footerViewModel.IsLoading = true;
            // The offset is the number of providers already shown, so after two full pages the
            // request starts at 40.
            var page = await StrategyProvidersService.GetStrategyProvidersAsync(SearchViewModel.SearchText, StrategyProviders.Count, PageSize, cancellationToken);
            // Only a new search cancels this load, and that first-page load clears the footer
            // spinner itself.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            _footerViewModel.IsLoading = false;
            IsFooterVisible = page.Count == PageSize;
            ShowStrategyProviders(page, append: true);
        }

        #endregion
    }
}
