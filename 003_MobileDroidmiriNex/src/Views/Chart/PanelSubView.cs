using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Mobile.Views.Panels;

namespace Mobile.Droid.miriNex.Views.Chart
{
    /// <summary>
    /// A view laid over a chart panel that draws on its canvas while drawing is allowed, and
    /// during a fling only when it says so.
    /// </summary>
    public abstract class PanelSubView : View
    {
        protected PanelSubView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// The panel drawn over; set by the panel.
        /// </summary>
        public IPanelViewModel PanelViewModel { get; set; }

        protected abstract bool DrawInFlingMode { get; }

        protected abstract bool IsDrawAllowed { get; }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (IsDrawAllowed && (DrawInFlingMode || PanelViewModel?.IsInFlingMode != true))
            {
                DrawOnCanvas(canvas);
            }
        }

        protected abstract void DrawOnCanvas(Canvas canvas);
    }
}
