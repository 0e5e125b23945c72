// Stand-in for the Android device and its .NET bindings: colour state lists of the app's colours and the keyboard service.
using Android.Content.Res;
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string InputMethodService = "input_method";

        private static readonly InputMethodManager _inputMethodManager = new InputMethodManager();

        public ColorStateList GetColorStateList(int id)
        {
            return Resources.GetColorStateList(id);
        }

        /// <summary>
        /// The keyboard service; the stand-in has no other.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name)
        {
            return name == InputMethodService ? _inputMethodManager : null;
        }
    }
}
