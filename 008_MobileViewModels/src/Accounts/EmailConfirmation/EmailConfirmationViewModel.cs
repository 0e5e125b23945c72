/*
 * Shows whether the user's e-mail is confirmed and lets the user send, then resend, the
 * confirmation link. A change to the e-mail value or to its confirmed state goes through Refresh,
 * which re-raises the text and confirmation properties and re-evaluates the command. The send
 * command is disabled while a send is in flight, once the e-mail is confirmed, and when there is
 * no e-mail. A failed send sets ErrorMessage, and the next attempt clears it.
 */
using System.Threading.Tasks;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    /// <summary>
    /// Follows the logged-in user's e-mail and its confirmation, and sends the confirmation link.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEmailConfirmationViewModel))]
    public sealed class EmailConfirmationViewModel : ViewModel, IEmailConfirmationViewModel
    {
        #region Construction

        public EmailConfirmationViewModel(ICIdEmailValueSourceFactory emailValueSourceFactory, IEmailConfirmationService emailConfirmationService)
        {
            _email = emailValueSourceFactory.Create();
            _emailConfirmationService = emailConfirmationService;
            // The send starts without being awaited; SendConfirmationLinkAsync handles its result
            // itself.
            SendConfirmationLinkCommand = new MobileRelayCommand(() => _ = SendConfirmationLinkAsync(), CanSendConfirmationLink, true);
            _email.ValueChanged += Refresh;
            _emailConfirmationService.IsEmailConfirmedChanged += Refresh;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The confirmed template or the please-confirm template is chosen by IsEmailConfirmed, and
        /// either gets the current e-mail as its {0}.
        /// </summary>
        public string InformationText => string.Format(
            IsEmailConfirmed ? MobileStrings.EmailConfirmation_YourEmail_0_IsConfirmed : MobileStrings.EmailConfirmation_PleaseConfirmYourEmail_0,
            _email.Value);

        public bool IsEmailConfirmed => _emailConfirmationService.IsEmailConfirmed;

        public string SendConfirmationLinkButtonTitle => _wasSent ? MobileStrings.EmailConfirmation_ResendLink : MobileStrings.EmailConfirmation_SendLink;

        public IMobileCommand SendConfirmationLinkCommand { get; }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        #endregion

        #region Methods

        private bool CanSendConfirmationLink()
        {
            return !_isSending && !IsEmailConfirmed && !string.IsNullOrEmpty(_email.Value);
        }

        private async Task SendConfirmationLinkAsync()
        {
            // The flag is set and the command re-evaluated before the await, so a second tap
            // during the send finds the command disabled.
            _isSending = true;
            ErrorMessage = null;
            SendConfirmationLinkCommand.RaiseCanExecuteChanged();
            var sent = await _emailConfirmationService.SendConfirmationLinkAsync(_email.Value);
            _isSending = false;
            if (sent)
            {
                // _wasSent is never reset, so after one success the button keeps the resend title
                // for the life of this instance.
                _wasSent = true;
                RaisePropertyChanged(nameof(SendConfirmationLinkButtonTitle));
            }
            else
            {
                ErrorMessage = MobileStrings.EmailConfirmation_WasNotAbleToSendTheLink;
            }

            // Re-evaluated after both outcomes because _isSending changed; after a failure the
            // command is enabled again for a retry.
            SendConfirmationLinkCommand.RaiseCanExecuteChanged();
        }

        private void Refresh()
        {
            RaisePropertyChanged(nameof(InformationText));
            RaisePropertyChanged(nameof(IsEmailConfirmed));
            SendConfirmationLinkCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Fields

        private readonly IValueSourcePerDependency<string> _email;
        private readonly IEmailConfirmationService _emailConfirmationService;
        private string _errorMessage;
        private bool _isSending;
        private bool _wasSent;

        #endregion
    }
}
