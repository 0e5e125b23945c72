// Stand-in for the Android device and its .NET bindings: a dialog's title and cancel listener.
using Android.Content;

namespace Android.App
{
    public partial class Dialog
    {
        private IDialogInterfaceOnCancelListener _cancelListener;

        public void SetTitle(string title)
        {
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
        {
            _cancelListener = listener;
        }
    }
}
