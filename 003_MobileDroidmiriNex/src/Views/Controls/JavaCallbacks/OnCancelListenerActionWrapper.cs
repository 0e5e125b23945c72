/*
 * Adapts a .NET delegate to Android's dialog cancel listener, so a dialog given this wrapper runs
 * the stored action each time it is canceled.
 */
using System;
using Android.Content;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnCancelListenerActionWrapper : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        private readonly Action _onCanceledAction;

        public OnCancelListenerActionWrapper(Action onCanceledAction)
        {
            _onCanceledAction = onCanceledAction;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            _onCanceledAction();
        }
    }
}
