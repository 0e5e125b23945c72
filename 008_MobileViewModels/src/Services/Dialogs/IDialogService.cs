using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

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
    }
}
