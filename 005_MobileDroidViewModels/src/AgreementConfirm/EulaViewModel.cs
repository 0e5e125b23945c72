/*
 * Builds the EULA text with the terms link formatted into it and exposes a single accept command.
 * Running the command starts AcceptAsync without awaiting it. The command is disabled while a
 * request is in flight, and a rejected confirmation enables it again so the user can retry.
 */
using System.Threading.Tasks;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Configuration;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    /// <summary>
    /// The EULA, at the build's terms link, and its acceptance: once the server has taken it, the
    /// screen closes. It stays while the server has not.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(EulaViewModel))]
    public class EulaViewModel : ViewModel, IEulaViewModel, INavigatableViewModel
    {
        #region Fields

        private readonly IAgreementConfirmationRepository _agreementConfirmationRepository;
        private readonly INavigationService _navigationService;
        private bool _isAccepting;

        #endregion

        #region Construction

        public EulaViewModel(IAgreementConfirmationRepository agreementConfirmationRepository, INavigationService navigationService, IBuildConfiguration buildConfiguration)
        {
            _agreementConfirmationRepository = agreementConfirmationRepository;
            _navigationService = navigationService;
            Text = string.Format(MobileStrings.Eula_Text_0, buildConfiguration.ShareTermsLink);
            // CanExecute reads _isAccepting, so every change of that flag must be followed by
            // RaiseCanExecuteChanged.
            AcceptCommand = new MobileRelayCommand(() => _ = AcceptAsync(), () => !_isAccepting, true);
        }

        #endregion

        #region Properties

        public string Text { get; }

        public IMobileCommand AcceptCommand { get; }

        #endregion

        #region Methods

        private async Task AcceptAsync()
        {
            // The flag is set before the await, so a second tap during the request finds the
            // command disabled.
            _isAccepting = true;
            AcceptCommand.RaiseCanExecuteChanged();
            if (await _agreementConfirmationRepository.ConfirmAsync(AgreementType.Eula))
            {
                // After a success the flag stays set, so the command remains disabled while the
                // screen closes.
                _navigationService.Close(this);
                return;
            }

            _isAccepting = false;
            AcceptCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// There is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
