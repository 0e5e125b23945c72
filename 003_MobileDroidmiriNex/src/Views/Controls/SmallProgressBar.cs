using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The small spinning progress bar shown while a screen loads.
    /// </summary>
    public class SmallProgressBar : ProgressBar
    {
        public SmallProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
