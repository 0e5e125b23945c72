// Stand-in for the Android device and its .NET bindings: how a window makes room for the keyboard.
namespace Android.Views
{
    public sealed partial class Window
    {
        public void SetSoftInputMode(SoftInput mode)
        {
        }
    }
}
