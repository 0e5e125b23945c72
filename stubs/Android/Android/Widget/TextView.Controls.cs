// Stand-in for the Android device and its .NET bindings: a text label's appearance style and
// formatted text. Nothing is drawn.
using Android.Content;
using Java.Lang;

namespace Android.Widget
{
    public partial class TextView
    {
        public enum BufferType
        {
            Spannable = 1
        }

        /// <summary>
        /// The text without its spans: nothing is drawn.
        /// </summary>
        public ICharSequence TextFormatted
        {
            set => Text = value?.ToString();
        }

        public void SetText(ICharSequence text, BufferType type)
        {
            TextFormatted = text;
        }

        public void SetTextAppearance(int resId)
        {
        }

        public void SetTextAppearance(Context context, int resId)
        {
        }
    }
}
