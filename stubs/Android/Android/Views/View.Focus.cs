// Stand-in for the Android device and its .NET bindings: a view's focus; the device's side gives or takes it with SetFocused.
using Android.Graphics;

namespace Android.Views
{
    public partial class View
    {
        public bool IsFocused { get; private set; }

        /// <summary>
        /// Called by the device's side when the view gains or loses focus.
        /// </summary>
        public void SetFocused(bool gainFocus)
        {
            IsFocused = gainFocus;
            OnFocusChanged(gainFocus, FocusSearchDirection.Forward, null);
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }
    }
}
