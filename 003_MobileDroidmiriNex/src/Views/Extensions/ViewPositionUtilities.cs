/*
 * Builds a view's bounds in screen coordinates as a System.Drawing rectangle.
 */
using System.Drawing;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewPositionUtilities
    {
        public static Rectangle GetViewRectangleOnScreen(View view, int[] sharedUninitializedLocationStorage)
        {
            // The caller's array must hold at least two ints. Its contents are overwritten here
            // with x and y, and any earlier values do not matter.
            view.GetLocationOnScreen(sharedUninitializedLocationStorage);
            int viewLeft = sharedUninitializedLocationStorage[0];
            int viewTop = sharedUninitializedLocationStorage[1];
            var rectangle = new Rectangle(viewLeft, viewTop, view.Width, view.Height);
            return rectangle;
        }
    }
}
