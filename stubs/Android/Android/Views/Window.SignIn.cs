// Stand-in for the Android device and its .NET bindings: how a window makes room for the keyboard.
namespace Android.Views
{
    public sealed partial class Window
    {
        /// <summary>
        /// The mode last set.
        /// </summary>
        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }
}
