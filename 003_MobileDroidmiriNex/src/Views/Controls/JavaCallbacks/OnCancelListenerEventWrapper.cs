/*
 * Turns Android dialog cancel callbacks into a .NET Canceled event; the dialog argument is dropped
 * and handlers get this wrapper as sender.
 */
using System;
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerEventWrapper : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        public void OnCancel(IDialogInterface dialog)
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Canceled;
    }
}
