using Android.Content;
using Android.OS;
using Android.Widget;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewCompatExtensions
    {
        /// <summary>
        /// Applies a text appearance style on every API level: the context overload before API 23.
        /// </summary>
        public static void SetTextAppearanceCompat(this TextView textView, Context context, int resId)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                textView.SetTextAppearance(resId);
            }
            else
            {
                textView.SetTextAppearance(context, resId);
            }
        }
    }
}
