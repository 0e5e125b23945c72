// Stand-in for the Android device and its .NET bindings: a dialog's window, which holds its content.
using Android.Views;

namespace Android.App
{
    public partial class Dialog
    {
        private Window _window;

        public Window Window => _window ??= new Window(_content);
    }
}
