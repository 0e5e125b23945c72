/*
 * Decides what one Android back press does, trying these steps in order: close an open main menu,
 * let an embedded web view go back a page, let the top fragment's view model handle the press
 * itself, or close the top fragment through the navigation service. OnBackPressed is called on the
 * UI thread and passes the press to a busy-operation wrapper that the constructor builds around
 * HandleBackPress. Fragment closing and custom handling are dispatched to the main thread at high
 * priority and awaited, so HandleBackPress does not finish before they run.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Parameters;
using Common.Domain.Repositories;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class BackPressedUIThreadHandler : IBackPressedUIThreadHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackPressedUIThreadHandler));

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
        private readonly IBusyAsyncOperationWithParameter<bool> _handleBackPressBusy;
        private readonly Lazy<INavigationService> _lazyNavigationService;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITopFragmentUIThreadService _topFragmentUIThreadService;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;

        public BackPressedUIThreadHandler(
            ITopFragmentUIThreadService topFragmentUIThreadService,
            IMainThreadDispatcher mainThreadDispatcher,
            IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory,
            ITopViewModelService topViewModelService,
            IMainMenuVisibilityService mainMenuVisibilityService,
            Lazy<INavigationService> lazyNavigationService,
            ICanGoBackOnWebViewService canGoBackOnWebViewService,
            IWebViewContainerBackPressedEventSource webViewContainerBackPressedEventSource,
            IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _topFragmentUIThreadService = topFragmentUIThreadService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _topViewModelService = topViewModelService;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _lazyNavigationService = lazyNavigationService;
            _canGoBackOnWebViewService = canGoBackOnWebViewService;
            _webViewContainerBackPressedEventSource = webViewContainerBackPressedEventSource;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // The wrapper is the only path into HandleBackPress; OnBackPressed starts it instead
            // of calling the method directly.
            _handleBackPressBusy = busyAsyncOperationWithParameterFactory.Create<bool>(HandleBackPress);
        }

        /// <summary>
        /// menuBackPressed only affects the web view step: when true, a web view that can go back
        /// is left alone and the press falls through to fragment handling.
        /// </summary>
        public async void OnBackPressed(bool menuBackPressed)
        {
            ThreadAssert.IsUI();

            await _handleBackPressBusy.TryStartAsync(menuBackPressed);
        }

        private async Task HandleBackPress(bool menuBackPressed)
        {
            _logger.Info("Back pressed");

            // An open menu absorbs the whole press, so nothing else is closed by that press.
            if (CloseMenuIfOpened())
            {
                return;
            }

            var tabViewModel = _topViewModelService.UIThreadCurrentTabViewModel;
            var topFragmentViewModel = _topFragmentUIThreadService.TopFragment?.DataContext;

            // Either the current tab or the top fragment may host the web view, but CanGoBack must
            // also be true; otherwise the press falls through even inside a web view.
            if ((tabViewModel is IWebViewContainer || topFragmentViewModel is IWebViewContainer) && _canGoBackOnWebViewService.CanGoBack && !menuBackPressed)
            {
                _logger.Info("Navigating browser back");
                _webViewContainerBackPressedEventSource.Raise();
                return;
            }

            // Fragments whose view model implements the custom handler interface are not simply
            // closed; IsNeedCustomBackPressForRootApps chooses between their own handling and a
            // plain close.
            if (topFragmentViewModel is IDroidSpecificCustomBackPressedHandlerViewModel handler)
            {
                await _mainThreadDispatcher.ExecuteAsync(
                    () =>
                    {
                        if (IsNeedCustomBackPressForRootApps(handler))
                        {
                            handler.HandleBackPressed();
                        }
                        else
                        {
                            _logger.Info("Closing top fragment " + topFragmentViewModel.GetType().Name);
                            // The cast throws if the view model does not implement
                            // INavigatableViewModel.
                            _lazyNavigationService.Value.Close((INavigatableViewModel)topFragmentViewModel);
                        }
                    },
                    DispatcherPriority.High,
                    PublicCancellationToken.None);
            }
            else
            {
                await CloseTopFragmentViewModel(topFragmentViewModel);
            }
        }

        /// <summary>
        /// Returns true when the handler should process the press itself. With the bottom menu
        /// enabled, every handler gets true. With it disabled, a trade app view model gets true and
        /// a view model that is not an IAppViewModel gets true. Any other IAppViewModel gets false,
        /// so its fragment is closed instead.
        /// </summary>
        private bool IsNeedCustomBackPressForRootApps(IDroidSpecificCustomBackPressedHandlerViewModel handler)
        {
            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
            {
                return true;
            }

            return handler is ITradeAppViewModel || !(handler is IAppViewModel);
        }

        private bool CloseMenuIfOpened()
        {
            if (_mainMenuVisibilityService.IsOpened)
            {
                _mainMenuVisibilityService.IsOpened = false;
                _logger.Info("Close menu");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null means there is no top fragment or it has no DataContext, and the press then does
        /// nothing beyond logging.
        /// </summary>
        private async Task CloseTopFragmentViewModel(object topFragmentViewModel)
        {
            if (topFragmentViewModel == null)
            {
                _logger.Info("topFragmentViewModel is null");
                return;
            }

            _logger.Info("Closing top fragment " + topFragmentViewModel.GetType().Name);

            await _mainThreadDispatcher.ExecuteAsync(() => { _lazyNavigationService.Value.Close((INavigatableViewModel)topFragmentViewModel); }, DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
