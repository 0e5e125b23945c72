/*
 * Turns dialog requests into alert dialogs built on the UI thread, each answered through a task
 * completion source. A message box and a confirmation share one builder path and differ only in
 * whether a negative button exists. Every way the dialog can end settles the same completion
 * source: a button press, a dismissal, a cancelled token, or a dispatch that faults or is
 * cancelled. Each path uses a Try call, so only the first outcome counts.
 */
using System.Threading.Tasks;
using Android.App;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    /// <summary>
    /// Shows the messages and questions as the device's alert dialogs over the main activity.
    /// A cancelled token closes the dialog and cancels the task; a dialog that fails to show fails
    /// the task.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDialogService))]
    public sealed class DroidDialogService : IDialogService
    {
        #region Fields

        private readonly IMainThreadMainActivityProvider _mainActivityProvider;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        #endregion

        #region Constructors

        public DroidDialogService(IMainThreadMainActivityProvider mainActivityProvider, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainActivityProvider = mainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        #endregion

        #region Implementation of IDialogService

        /// <summary>
        /// Returns the shared Result task as a plain Task, so the caller waits for the dialog to
        /// close and the answer itself is dropped.
        /// </summary>
        public Task ShowMessageBoxAsync(string title, string message, string buttonText, IPublicCancellationToken cancellationToken)
        {
            return ShowAsync(title, message, buttonText, null, cancellationToken);
        }

        public Task<Result<bool>> ShowConfirmationAsync(string title, string message, string okButtonText, string cancelButtonText,
            IPublicCancellationToken cancellationToken)
        {
            return ShowAsync(title, message, okButtonText, cancelButtonText, cancellationToken);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With no activity to show it in, the dialog counts as dismissed.
        /// </summary>
        private Task<Result<bool>> ShowAsync(string title, string message, string okButtonText, string cancelButtonText,
            IPublicCancellationToken cancellationToken)
        {
            // Continuations run asynchronously, so the code awaiting the answer never runs inline
            // inside a click handler or the dismiss callback.
            var answer = new TaskCompletionSource<Result<bool>>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The dialog is built and shown inside the dispatched work, because dialogs must be
            // created on the UI thread.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                var activity = _mainActivityProvider.MainActivity;
                if (activity == null)
                {
                    answer.TrySetResult(Result<bool>.Failure());
                    return;
                }

                var builder = new AlertDialog.Builder(activity).SetTitle(title).SetMessage(message)
                    .SetPositiveButton(okButtonText, (sender, e) => answer.TrySetResult(Result<bool>.Success(true)));
                // With no cancel text the dialog has one button, which is the message-box case.
                if (cancelButtonText != null)
                {
                    builder.SetNegativeButton(cancelButtonText, (sender, e) => answer.TrySetResult(Result<bool>.Success(false)));
                }

                var dialog = builder.Create();
                // On cancellation the work is dispatched back to the UI thread, because Dismiss
                // must run there. TrySetCanceled runs first, so the dismiss handler's Failure that
                // follows has no effect.
                var registration = cancellationToken.SystemThreadingToken.Register(() => _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    answer.TrySetCanceled();
                    dialog.Dismiss();
                }));
                // Runs on every close, including after a button press. By then the answer is
                // already set, so Failure only counts when the dialog closed without a button, for
                // example by back or an outside touch. Disposing the registration stops the token
                // from reaching a closed dialog.
                dialog.DismissEvent += (sender, e) =>
                {
                    registration.Dispose();
                    answer.TrySetResult(Result<bool>.Failure());
                };
                dialog.Show();
            }, cancellationToken).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    answer.TrySetException(t.Exception.InnerExceptions);
                }
                else
                {
                    answer.TrySetCanceled();
                }
            }, TaskContinuationOptions.NotOnRanToCompletion);

            return answer.Task;
        }

        #endregion
    }
}
