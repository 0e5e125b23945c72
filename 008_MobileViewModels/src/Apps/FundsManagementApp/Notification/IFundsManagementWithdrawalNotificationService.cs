/*
 * Shows a notification after a withdrawal succeeds, or after it fails with the given error.
 */
using System.Threading.Tasks;
using Common.Domain.Connection;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public interface IFundsManagementWithdrawalNotificationService
    {
        Task ShowSuccessNotification();
        Task ShowFailNotification(Error error);
    }
}
