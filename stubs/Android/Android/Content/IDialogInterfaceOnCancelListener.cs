// Stand-in for the Android device and its .NET bindings: a listener told when a dialog is cancelled.
namespace Android.Content
{
    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }
}
