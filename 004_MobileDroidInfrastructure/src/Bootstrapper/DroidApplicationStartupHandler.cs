/*
 * Adds an Android step to the shared startup navigation: when the app restarts after a KYC
 * document photo capture had begun, the user is sent back to account activation with document
 * uploading. NavigateAsync first runs PreparePlatformSpecificNavigation. That method snapshots the
 * photo-capture flag into a field, reports an error if the media picker was the last activity when
 * the app was killed, and then clears the flag. The base navigation then continues, and the two
 * protected overrides expose the snapshot and perform the redirect. The snapshot is overwritten on
 * every NavigateAsync call.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.CId;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.Infrastructure.Partner;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services.AutoConnect;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    public sealed class DroidApplicationStartupHandler : ApplicationStartupHandlerBase
    {
        #region Fields

        private readonly IErrorReporter _errorReporter;
        private readonly IKycProfileDocumentCommandStorage _kycProfileDocumentCommandStorage;
        private readonly ILastActivityWasMediaPickerWhenAppWasKilledDetector _lastActivityWasMediaPickerWhenAppWasKilledDetector;

        /// <summary>
        /// Snapshot of IsGetPhotoStarted taken at the start of each NavigateAsync; it must be read
        /// before Clean resets the storage flag.
        /// </summary>
        private bool _isPlatformSpecificNavigationNeeded;

        #endregion

        #region FullConstructor

        public DroidApplicationStartupHandler(ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFullScreenProgressService fullScreenProgressService,
            Lazy<IAutoConnectService> autoConnectService,
            ILoginScreenService loginScreenService,
            INavigationService navigationService,
            Lazy<ITopViewModelService> topViewModelService,
            Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
            IKycProfileDocumentCommandStorage kycProfileDocumentCommandStorage,
            ILastActivityWasMediaPickerWhenAppWasKilledDetector lastActivityWasMediaPickerWhenAppWasKilledDetector,
            IErrorReporter errorReporter,
            Lazy<IStartupBackStackConfigurationFactory> startupBackStackConfigurationFactory,
            Lazy<IStartupLinkProvider> startupLinkProvider,
            Lazy<IInitialAppTypeProvider> initialAppTypeProvider,
            Lazy<ITrySendTroubleShootingReportService> trySendTroubleShootingReportService,
            Lazy<IMiriNexDeepLinkIBParametersDetector> miriNexDeepLinkIBParametersDetector) : base(singularAsyncOperationFactory,
                fullScreenProgressService,
                autoConnectService,
                loginScreenService,
                navigationService,
                topViewModelService,
                tutorialAvailabilityValueSource,
                startupBackStackConfigurationFactory,
                startupLinkProvider,
                initialAppTypeProvider,
                trySendTroubleShootingReportService,
                miriNexDeepLinkIBParametersDetector)
        {
            _kycProfileDocumentCommandStorage = kycProfileDocumentCommandStorage;
            _lastActivityWasMediaPickerWhenAppWasKilledDetector = lastActivityWasMediaPickerWhenAppWasKilledDetector;
            _errorReporter = errorReporter;
        }
        #endregion

        #region Overridden Members

        protected override Task NavigateAsync(object hint, IPublicCancellationToken cancellationToken)
        {
            // Runs before the base navigation so the snapshot exists and the flag is cleared
            // before any base logic starts.
            PreparePlatformSpecificNavigation();

            return base.NavigateAsync(hint, cancellationToken);
        }
        #endregion

        #region Private Methods

        private void PreparePlatformSpecificNavigation()
        {
            // Order matters: reading after Clean would always give false, and the redirect would
            // never happen. Example: the flag is true on entry, so the field becomes true; Clean
            // then sets the storage flag to false, so the next startup does not redirect again.
            _isPlatformSpecificNavigationNeeded = _kycProfileDocumentCommandStorage.IsGetPhotoStarted;

            // Only reports; the detector's value does not change which screen is shown.
            if (_lastActivityWasMediaPickerWhenAppWasKilledDetector.Value)
            {
                _errorReporter.Error("CTXM-7020. App was killed by the system in time while MediaPickerActivity worked");
            }

            Clean();
        }
        
        private void Clean()
        {
            if (_kycProfileDocumentCommandStorage.IsGetPhotoStarted)
            {
                _kycProfileDocumentCommandStorage.IsGetPhotoStarted = false;
            }
        }

        protected override bool IsPlatformSpecificNavigationNeeded()
        {
            return _isPlatformSpecificNavigationNeeded;
        }

        protected override void DoPlatformSpecificNavigation()
        {
            // Builds a trade-app back stack whose top is ActivateAccountViewModel with
            // BackUserToDocumentUploading set, and navigates to it through the base class's
            // NavigateAndRaiseEvent.
            var backStackConfiguration = BackStackConfigurationFactory.TradeApp
                .Create<ActivateAccountViewModel>(new ActivateAccountViewModelParameters
                {
                    BackUserToDocumentUploading = true
                });

            NavigateAndRaiseEvent(backStackConfiguration);
        }
        #endregion
    }
}
