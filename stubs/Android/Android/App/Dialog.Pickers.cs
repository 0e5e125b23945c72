// Stand-in for the Android device and its .NET bindings: a dialog's cancel listener, and the dialog shown last.
using Android.Content;

namespace Android.App
{
    public partial class Dialog
    {
        private IDialogInterfaceOnCancelListener _cancelListener;

        /// <summary>
        /// The dialog shown last, for the device's side to act on.
        /// </summary>
        public static Dialog Current { get; private set; }

        public void SetTitle(string title)
        {
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
        {
            _cancelListener = listener;
        }
    }
}
