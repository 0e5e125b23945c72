// Stand-in for the Android device and its .NET bindings: the token of the window a view is attached to.
using Android.OS;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// A token while the view is attached to a window, else null.
        /// </summary>
        public IBinder WindowToken => IsAttachedToWindow ? WindowBinder.Instance : null;

        private sealed class WindowBinder : Java.Lang.Object, IBinder
        {
            public static readonly WindowBinder Instance = new WindowBinder();
        }
    }
}
