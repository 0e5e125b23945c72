/*
 * Pushes the EULA screen once every precondition for it holds, and re-checks whenever one of those
 * preconditions may have changed. The constructor subscribes TryShowAgreementConfirmation to three
 * events: IsReadyChanged on the agreement repository, IsReadyChanged on the residency service, and
 * NavigatesEverywhereExceptLoginScreen on the startup handler. It then calls the method once
 * directly, so a state that is already complete is not missed. Every check can run any number of
 * times, and the back stack guard stops repeated triggers from pushing a second EULA screen.
 * Dispose removes the same three handlers.
 */
using System;
using System.Linq;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.AgreementConfirm
{
    public sealed class DroidEulaConfirmationService : IEulaConfirmationService, IDisposable
    {
        #region Fields

        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly IApplicationStartupHandler _applicationStartupHandler;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IBackStackInformationService _backStackInformationService;
        private readonly INavigationService _navigationService;
        private readonly IUsaResidentConfirmationService _usaResidentConfirmationService;

        #endregion

        #region DefaultConstructor

        public DroidEulaConfirmationService(IBuildConfiguration buildConfiguration,
            IAgreementConfirmationRepository agreementConfirmationRepository,
            IBackStackInformationService backStackInformationService,
            IApplicationStartupHandler applicationStartupHandler,
            INavigationService navigationService,
            IUsaResidentConfirmationService usaResidentConfirmationService)
        {
            _navigationService = navigationService;
            _usaResidentConfirmationService = usaResidentConfirmationService;
            _applicationStartupHandler = applicationStartupHandler;
            _buildConfiguration = buildConfiguration;
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _backStackInformationService = backStackInformationService;

            _agreementConfirmationRepository.IsReadyChanged += TryShowAgreementConfirmation;

            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen += TryShowAgreementConfirmation;

            _usaResidentConfirmationService.IsReadyChanged += TryShowAgreementConfirmation;

            TryShowAgreementConfirmation();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns without navigating unless the build requires agreement confirmation and both the
        /// agreement repository and the residency confirmation service report ready.
        /// </summary>
        private void TryShowAgreementConfirmation()
        {
            if (!_buildConfiguration.AgreementNeedConfirm
                || !_agreementConfirmationRepository.IsReady
                || !_usaResidentConfirmationService.IsReady)
            {
                return;
            }

            // All is true for an empty list, so no pending agreements means no EULA screen; the
            // check passes only when Eula is among the agreements awaiting confirmation.
            if (_agreementConfirmationRepository.GetAgreementsForConfirmation().All(x => x != AgreementType.Eula))
            {
                return;
            }

            // Skips navigation while an authentication view model or an EULA view model is already
            // on the back stack, so the screen is neither pushed over login nor pushed twice.
            if (_backStackInformationService.ContainsAnyAssignableType(typeof(IAuthenticationViewModelBase),
                typeof(IEulaViewModel)))
            {
                return;
            }

            _navigationService.Push(typeof(EulaViewModel));
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _agreementConfirmationRepository.IsReadyChanged -= TryShowAgreementConfirmation;

            _applicationStartupHandler.NavigatesEverywhereExceptLoginScreen -= TryShowAgreementConfirmation;

            _usaResidentConfirmationService.IsReadyChanged -= TryShowAgreementConfirmation;
        }

        #endregion
    }
}
