// Stand-in for the Android device and its .NET bindings: a text label's appearance style and
// formatted text.
using Android.Content;
using Java.Lang;

namespace Android.Widget
{
    public partial class TextView
    {
        private ICharSequence _textFormatted;

        public enum BufferType
        {
            Spannable = 1
        }

        /// <summary>
        /// The style last applied with SetTextAppearance, or 0.
        /// </summary>
        public int TextAppearanceResourceId { get; private set; }

        /// <summary>
        /// The text with its spans as last set; after a plain Text write it is that text, spanless.
        /// </summary>
        public ICharSequence TextFormatted
        {
            get => _textFormatted != null && _textFormatted.ToString() == Text ? _textFormatted : new Android.Text.SpannableString(Text);
            set
            {
                Text = value?.ToString();
                _textFormatted = value;
            }
        }

        public void SetText(ICharSequence text, BufferType type)
        {
            TextFormatted = text;
        }

        public void SetTextAppearance(int resId)
        {
            TextAppearanceResourceId = resId;
        }

        public void SetTextAppearance(Context context, int resId)
        {
            TextAppearanceResourceId = resId;
        }
    }
}
