/*
 * Handles each StrictMode VM violation by logging its message and then queueing a message box that
 * shows the message to the user.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Java.Lang;
using Violation = Android.OS.Strictmode.Violation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedListener : Java.Lang.Object, StrictMode.IOnVmViolationListener
    {
        /// <summary>
        /// Calls LoggerFactory on every access, and when it yields null the message goes to the
        /// Android log at Debug level instead.
        /// </summary>
        private static ILogger Logger => LoggerFactory.GetClassLogger(nameof(MainActivityLeakDetectedListener));

        public void OnVmViolation(Violation v)
        {
            LogAndSendToObdaVia(v.LocalizedMessage);
            ShowDialog(v.LocalizedMessage);
        }

        private static void ShowDialog(string message)
        {
            // The dialog service is resolved inside the callback given to
            // ExecuteInMainThreadWhenInitialized, and the task returned by the message box is not
            // awaited.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
            {
                var dialogService = Resolver.Instance.Resolve<IDialogService>();
                dialogService.ShowMessageBoxAsync("Leak Detected", $"Error was sent to obdaVia:\n{message}", MobileStrings.OK,
                    PublicCancellationToken.None);
            }, PublicCancellationToken.None);
        }

        private static void LogAndSendToObdaVia(string message)
        {
            if (Logger != null)
            {
                // The violation text is logged at Info level, followed by a fixed Error entry.
                Logger.Info(message);
                Logger.Error("Leak detected");
            }
            else
                Log.WriteLine(LogPriority.Debug, nameof(MainActivityLeakDetectedListener), message);
        }
    }
}
