// Stand-in for the Android device and its .NET bindings: the device's services, one of each per process.
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string ClipboardService = "clipboard";
        public const string InputMethodService = "input_method";

        private static readonly ClipboardManager _clipboard = new ClipboardManager();
        private static readonly InputMethodManager _inputMethodManager = new InputMethodManager();

        /// <summary>
        /// Null for a service the stand-in does not have.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            ClipboardService => _clipboard,
            InputMethodService => _inputMethodManager,
            _ => null
        };
    }
}
