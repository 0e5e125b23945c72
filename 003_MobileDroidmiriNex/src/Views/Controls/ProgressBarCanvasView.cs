using Android.Content;
using Android.Util;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A progress bar drawn on a canvas; a null value draws no progress.
    /// </summary>
    public class ProgressBarCanvasView : View
    {
        public ProgressBarCanvasView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int? Value { get; set; }
    }
}
