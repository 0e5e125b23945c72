using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A numeric field whose text gravity can be set before its text view is made.
    /// </summary>
    [Register("mirinex.LazyNumericControl")]
    public sealed class LazyNumericControl : NumericControl
    {
        public LazyNumericControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public GravityFlags TextHorizontalGravity { get; private set; }

        public void SetTextHorizontalGravity(GravityFlags gravity)
        {
            TextHorizontalGravity = gravity;
        }
    }
}
