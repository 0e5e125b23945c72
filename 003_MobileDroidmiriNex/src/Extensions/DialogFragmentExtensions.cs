using Android.Views;
using AndroidX.Fragment.App;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class DialogFragmentExtensions
    {
        /// <summary>
        /// Widens the dialog's window to the whole width of the screen, its height following its
        /// content. Does nothing before the dialog has been created.
        /// </summary>
        public static void SetMaxAvailableWidth(this DialogFragment self)
        {
            var window = self.Dialog?.Window;
            window?.SetLayout(self.Context.Resources.DisplayMetrics.WidthPixels, ViewGroup.LayoutParams.WrapContent);
        }
    }
}
