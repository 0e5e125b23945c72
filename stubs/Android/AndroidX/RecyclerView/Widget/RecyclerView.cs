// Stand-in for the Android device and its .NET bindings: a scrolling list. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// The stand-in's lists do not scroll by themselves: they stay idle.
    /// </summary>
    public partial class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// One of the ScrollState values.
        /// </summary>
        public int ScrollState { get; private set; }

        public virtual void ScrollToPosition(int position)
        {
        }

        public void StopScroll()
        {
            ScrollState = 0;
        }
    }
}
