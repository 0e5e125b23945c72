using System;
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.CId.Geo;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    /// <summary>
    /// The app's services are not offered to USA residents. A user whom the identity server locates
    /// in the USA is asked once to confirm that they are not a resident there; the answer is kept on
    /// the device, and declining closes the app. The service is ready once no question is needed or
    /// the user has confirmed.
    /// </summary>
    public abstract class UsaResidentConfirmationServiceBase : ReadyStatusProviderBase, IUsaResidentConfirmationService, IDisposable
    {
        public const string UsaCountryCode = "US";

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UsaResidentConfirmationServiceBase));

        #region Fields

        private readonly ISingularAsyncOperation _confirmation;
        private readonly IDialogService _dialogService;
        private readonly IGeoIpCountryRepository _geoIpCountryRepository;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUsaResidencyPersistenceService _usaResidencyPersistenceService;

        #endregion

        protected UsaResidentConfirmationServiceBase(
            IGeoIpCountryRepository geoIpCountryRepository,
            IDialogService dialogService,
            IKillApplicationService killApplicationService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUIThreadDispatcher uiThreadDispatcher,
            IUsaResidencyPersistenceService usaResidencyPersistenceService)
        {
            _geoIpCountryRepository = geoIpCountryRepository;
            _dialogService = dialogService;
            _killApplicationService = killApplicationService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _usaResidencyPersistenceService = usaResidencyPersistenceService;
            _confirmation = singularAsyncOperationFactory.Create(ConfirmAsync);

            // A confirmation kept from an earlier run makes the service ready from the start.
            InitializeIsReadyWithoutTriggeringEvents(_usaResidencyPersistenceService.IsNotUsaResidentConfirmed);
        }

        /// <summary>
        /// True while a sign-in screen or another confirmation dialog is shown; the question then
        /// waits for the next attempt.
        /// </summary>
        protected abstract Task<bool> ShowsAuthenticationOrConfirmationView();

        /// <param name="trigger">Names what started the attempt, for the log.</param>
        protected void TryShowAgreementConfirmation(string trigger)
        {
            // An attempt still running (its dialog on screen) is kept rather than restarted.
            if (IsReady || _confirmation.IsRunning)
            {
                return;
            }

            _logger.Info($"USA residency confirmation attempt: {trigger}");
            _confirmation.Start();
        }

        private async Task ConfirmAsync(IPublicCancellationToken cancellationToken)
        {
            var countryCode = await _geoIpCountryRepository.GetCountryCodeAsync(cancellationToken);
            if (!string.Equals(countryCode, UsaCountryCode, StringComparison.OrdinalIgnoreCase))
            {
                await SetReadyAsync(cancellationToken);
                return;
            }

            if (await ShowsAuthenticationOrConfirmationView())
            {
                return;
            }

            var result = await _dialogService.ShowConfirmationAsync(MobileStrings.UsaResidentConfirmation_Title,
                MobileStrings.UsaResidentConfirmation_Message, MobileStrings.UsaResidentConfirmation_Confirm, MobileStrings.Close,
                cancellationToken);

            // A dialog dismissed without an answer is shown again at the next attempt.
            if (cancellationToken.IsCanceled || !result.IsSuccess)
            {
                return;
            }

            if (result.Value)
            {
                _usaResidencyPersistenceService.SaveNotUsaResidentConfirmed();
                await SetReadyAsync(cancellationToken);
            }
            else
            {
                await _uiThreadDispatcher.ExecuteAsync(_killApplicationService.KillApplication, DispatcherPriority.High, cancellationToken);
            }
        }

        private Task SetReadyAsync(IPublicCancellationToken cancellationToken)
        {
            return _uiThreadDispatcher.ExecuteAsync(() => IsReady = true, DispatcherPriority.High, cancellationToken);
        }

        /// <summary>
        /// Cancels an attempt that is running.
        /// </summary>
        public virtual void Dispose()
        {
            _confirmation.Dispose();
        }
    }
}
