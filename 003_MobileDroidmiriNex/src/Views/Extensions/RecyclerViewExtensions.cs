/*
 * Jumps a RecyclerView to a position even while it is flinging or being dragged.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Extensions
{
	public static class RecyclerViewExtensions
	{
		public static void ScrollToPositionForced(this RecyclerView recyclerView, int position)
		{
			var scrollState = (ScrollState)recyclerView.ScrollState;
			
			// Scrolling is stopped first, so a running scroll cannot carry the list away from the
			// requested position.
			if (scrollState != ScrollState.Idle)
			{
				recyclerView.StopScroll();
			}
			
			recyclerView.ScrollToPosition(position);
		}
	}
}
