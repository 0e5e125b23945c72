// Stand-in for the Android device and its .NET bindings: an activity's window.
namespace Android.Views
{
    public sealed partial class Window : Java.Lang.Object
    {
        internal Window(View decorView)
        {
            DecorView = decorView;
        }

        /// <summary>
        /// The window's top view, which holds the activity's content.
        /// </summary>
        public View DecorView { get; }
    }
}
