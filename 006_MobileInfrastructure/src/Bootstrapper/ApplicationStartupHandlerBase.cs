/*
 * Start stores the hint and starts a singular async operation created in the constructor. That
 * operation shows a full-screen progress indicator while NavigateAsync runs. NavigateAsync checks
 * for cancellation, then either shows the login screen or triggers auto connect. In the second
 * case it hands off to the subclass's platform navigation or to the trade app. NavigateAfterSignIn
 * navigates through NavigateAndRaiseEvent, which raises NavigatesEverywhereExceptLoginScreen after
 * navigating. Dispose disposes the operation.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.AutoConnect;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Opens the first screen. With no saved sign-in that is the sign-in screen. Otherwise the app
    /// signs in with the saved one and opens the platform's own screen when the platform asks for
    /// it, else the trade app.
    /// </summary>
    public abstract class ApplicationStartupHandlerBase : IApplicationStartupHandler, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ApplicationStartupHandlerBase));

        #region Fields

        private readonly Lazy<IAutoConnectService> _autoConnectService;
        private readonly IFullScreenProgressService _fullScreenProgressService;
        private readonly ILoginScreenService _loginScreenService;
        private readonly ISingularAsyncOperation _navigation;
        private readonly INavigationService _navigationService;
        private readonly Lazy<IStartupBackStackConfigurationFactory> _startupBackStackConfigurationFactory;
        /// <summary>
        /// Start writes this field and the operation reads it when it runs, so it holds the hint of
        /// the most recent Start call.
        /// </summary>
        private object _hint;

        #endregion

        /// <summary>
        /// The remaining services are taken for the startup steps that the platforms share and
        /// that are not in this build (tutorial, startup links, troubleshooting report).
        /// </summary>
        protected ApplicationStartupHandlerBase(ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFullScreenProgressService fullScreenProgressService,
            Lazy<IAutoConnectService> autoConnectService,
            ILoginScreenService loginScreenService,
            INavigationService navigationService,
            Lazy<ITopViewModelService> topViewModelService,
            Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
            Lazy<IStartupBackStackConfigurationFactory> startupBackStackConfigurationFactory,
            Lazy<IStartupLinkProvider> startupLinkProvider,
            Lazy<IInitialAppTypeProvider> initialAppTypeProvider,
            Lazy<ITrySendTroubleShootingReportService> trySendTroubleShootingReportService,
            Lazy<IMiriNexDeepLinkIBParametersDetector> miriNexDeepLinkIBParametersDetector)
        {
            _fullScreenProgressService = fullScreenProgressService;
            _autoConnectService = autoConnectService;
            _loginScreenService = loginScreenService;
            _navigationService = navigationService;
            _startupBackStackConfigurationFactory = startupBackStackConfigurationFactory;
            // The method group takes no hint, and NavigateWithProgressAsync reads _hint from the
            // field instead.
            _navigation = singularAsyncOperationFactory.Create(NavigateWithProgressAsync);
        }

        public event Action NavigatesEverywhereExceptLoginScreen;

        /// <summary>
        /// The lazy factory is created on first access only.
        /// </summary>
        protected IStartupBackStackConfigurationFactory BackStackConfigurationFactory => _startupBackStackConfigurationFactory.Value;

        public void Start(object hint)
        {
            _hint = hint;
            _navigation.Start();
        }

        protected virtual Task NavigateAsync(object hint, IPublicCancellationToken cancellationToken)
        {
            // A canceled run returns at once, before any lazy service is resolved.
            if (cancellationToken.IsCanceled)
            {
                return Task.CompletedTask;
            }

            // On the first run this creates the auto connect service.
            var autoConnectService = _autoConnectService.Value;
            if (!autoConnectService.CanAutoConnect)
            {
                _logger.Info("No saved sign-in: opening the sign-in screen");
                _loginScreenService.ShowLoginScreen();
                return Task.CompletedTask;
            }

            // The navigation below follows this call directly, and nothing here waits for a
            // sign-in result.
            autoConnectService.AutoConnect();

            if (IsPlatformSpecificNavigationNeeded())
            {
                DoPlatformSpecificNavigation();
            }
            else
            {
                NavigateAfterSignIn();
            }

            // All the work above is synchronous, so a completed task is returned. Overrides may
            // still do asynchronous work.
            return Task.CompletedTask;
        }

        public void NavigateAfterSignIn()
        {
            // Builds a trade app back stack with null parameters and navigates to it.
            NavigateAndRaiseEvent(BackStackConfigurationFactory.TradeApp.Create<ITradeAppViewModel>(null));
        }

        protected abstract bool IsPlatformSpecificNavigationNeeded();

        protected abstract void DoPlatformSpecificNavigation();

        /// <summary>
        /// The event is raised after Navigate returns, so handlers run once the new back stack has
        /// been requested.
        /// </summary>
        protected void NavigateAndRaiseEvent(IBackStackConfiguration backStackConfiguration)
        {
            _navigationService.Navigate(backStackConfiguration);
            NavigatesEverywhereExceptLoginScreen.Raise();
        }

        public void Dispose()
        {
            // This instance created the operation in its constructor, so it disposes it here.
            _navigation.Dispose();
        }

        private async Task NavigateWithProgressAsync(IPublicCancellationToken cancellationToken)
        {
            // The progress indicator is disposed when NavigateAsync's task completes or throws.
            using (_fullScreenProgressService.Show())
            {
                await NavigateAsync(_hint, cancellationToken);
            }
        }
    }
}
