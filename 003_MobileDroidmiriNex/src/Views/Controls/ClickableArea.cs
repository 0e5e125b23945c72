using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A tappable row of an icon and a label, whose text, text colour and icon tint are set from
    /// code.
    /// </summary>
    [Register("mirinex.ClickableArea")]
    public sealed class ClickableArea : LinearLayout
    {
        private readonly ImageView _imageView;
        private readonly TextView _textView;

        public ClickableArea(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _imageView = new ImageView(context);
            _textView = new TextView(context);
            AddView(_imageView);
            AddView(_textView);
        }

        public string Text
        {
            get => _textView.Text;
            set => _textView.Text = value;
        }

        public Color TextColor
        {
            set => _textView.SetTextColor(value);
        }

        public Color ImageTintColor
        {
            set => _imageView.ImageTintList = ColorStateList.ValueOf(value);
        }
    }
}
