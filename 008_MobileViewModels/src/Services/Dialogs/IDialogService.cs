using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Shows the platform's dialogs.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Shows a message with one button; the task ends when the dialog is closed.
        /// </summary>
        Task ShowMessageBoxAsync(string title, string message, string buttonText, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Asks a question with two buttons. The result's value is true for the OK button and false
        /// for the cancel button; a dialog dismissed otherwise gives a failed result.
        /// </summary>
        Task<Result<bool>> ShowConfirmationAsync(string title, string message, string okButtonText, string cancelButtonText,
            IPublicCancellationToken cancellationToken);
    }
}
