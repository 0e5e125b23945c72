using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A button with an image beside its text, for the older devices' social sign-in buttons.
    /// </summary>
    public class DrawableImageAndTextButton : Button
    {
        #region Constructors

        public DrawableImageAndTextButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        #endregion
    }
}
