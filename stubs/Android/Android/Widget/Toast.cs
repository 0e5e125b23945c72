// Stand-in for the Android device and its .NET bindings: a short message over the screen.
using Android.Content;

namespace Android.Widget
{
    /// <summary>
    /// Keeps its text; <see cref="Show"/> makes it the last shown toast.
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        private Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public static Toast LastShown { get; private set; }

        public string Text { get; }

        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        public void Show()
        {
            LastShown = this;
        }
    }
}
