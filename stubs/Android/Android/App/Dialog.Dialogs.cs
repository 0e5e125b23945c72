// Stand-in for the Android device and its .NET bindings: whether an outside touch cancels a dialog.
namespace Android.App
{
    public partial class Dialog
    {
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }
    }
}
