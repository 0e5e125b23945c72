using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewTouchExtensions
    {
        /// <summary>
        /// The offset in the text view's text under the touch <paramref name="motionEvent"/>.
        /// </summary>
        public static int GetOffset(this TextView self, MotionEvent motionEvent)
        {
            return self.GetOffsetForPosition(motionEvent.GetX(), motionEvent.GetY());
        }
    }
}
