// Stand-in for the Android device and its .NET bindings: a view's focus.
using Android.Graphics;

namespace Android.Views
{
    public partial class View
    {
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }
    }
}
