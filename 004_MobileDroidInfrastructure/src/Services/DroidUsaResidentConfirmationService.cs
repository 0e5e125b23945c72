/*
 * Android version of the USA residency confirmation service. It gives the base class a back-stack
 * check for an authentication or modeless confirmation view and retries the confirmation at two
 * points. The constructor first subscribes to the startup handler's event for navigating anywhere
 * except the login screen, then makes one attempt at once; each later event makes another attempt.
 * Dispose detaches that handler before the base class disposes.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Application;
using Common.Domain.CId.Geo;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.Services
{
    public sealed class DroidUsaResidentConfirmationService : UsaResidentConfirmationServiceBase
    {
        private readonly IApplicationStartupHandler _applicationStartupHandler;
        private readonly IBackStackInformationService _backStackInformationService;

        public DroidUsaResidentConfirmationService(
            IGeoIpCountryRepository geoIpCountryRepository,
            IDialogService dialogService,
            IBackStackInformationService backStackInformationService,
            IApplicationStartupHandler applicationStartupHandler,
            IKillApplicationService killApplicationService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUIThreadDispatcher uiThreadDispatcher,
            IUsaResidencyPersistenceService usaResidencyPersistenceService)
            : base(
                geoIpCountryRepository,
                dialogService,
                killApplicationService,
                singularAsyncOperationFactory,
                uiThreadDispatcher,
                usaResidencyPersistenceService)
        {
            _applicationStartupHandler = applicationStartupHandler;
            _backStackInformationService = backStackInformationService;

            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen += ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen;

            // The string passed to TryShowAgreementConfirmation names where the attempt came from:
            // here the constructor, and in the handler below the handler's own name.
            TryShowAgreementConfirmation("ctor");
        }

        private void ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen() =>
            TryShowAgreementConfirmation(nameof(ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen));

        /// <summary>
        /// The back stack is checked synchronously and the answer is wrapped in a completed task;
        /// the two types are checked as alternatives.
        /// </summary>
        protected override Task<bool> ShowsAuthenticationOrConfirmationView() =>
            Task.FromResult(
                _backStackInformationService.ContainsAnyAssignableType(
                    typeof(IAuthenticationViewModelBase),
                    typeof(IModelessConfirmationDialogFragmentViewModel)));

        public override void Dispose()
        {
            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen -= ApplicationStartupHandlerOnNavigatesEverywhereExceptLoginScreen;
            base.Dispose();
        }
    }
}
