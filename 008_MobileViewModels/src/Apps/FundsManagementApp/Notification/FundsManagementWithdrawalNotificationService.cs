/*
 * Shows the outcome of a withdrawal as a message box with localized texts and a single OK button.
 * Both methods await the dialog service and pass PublicCancellationToken.None, so nothing here can
 * cancel the dialog through a token.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    [Export(InstanceKind.Scoped, "FundsManagement", typeof(IFundsManagementWithdrawalNotificationService))]
    public class FundsManagementWithdrawalNotificationService : IFundsManagementWithdrawalNotificationService
    {
        private readonly IDialogService _dialogService;

        public FundsManagementWithdrawalNotificationService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public async Task ShowSuccessNotification()
        {
            await _dialogService.ShowMessageBoxAsync(
                MobileStrings.FundsManagement_Withdrawal_SuccessTitle,
                MobileStrings.FundsManagement_Withdrawal_SuccessDescription,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }

        /// <summary>
        /// error.Description is formatted into the localized error template, so error must not be
        /// null or the access throws a NullReferenceException.
        /// </summary>
        public async Task ShowFailNotification(Error error)
        {
            await _dialogService.ShowMessageBoxAsync(
                MobileStrings.Error,
                string.Format(MobileStrings.FundsManagement_Withdrawal_ErrorDescription_0, error.Description),
                MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
