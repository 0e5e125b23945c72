// Stand-in for the Android device and its .NET bindings: an activity's window.
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        private Window _window;

        public Window Window => _window ??= new Window(_content);
    }
}
