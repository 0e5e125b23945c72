using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    /// <summary>
    /// The details of a protection being dragged on the chart: the price it would be set to.
    /// </summary>
    public class FakeProtectionDetailsView : FrameLayout
    {
        public FakeProtectionDetailsView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public decimal? DirtyPrice { get; set; }
    }
}
