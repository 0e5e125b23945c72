// Stand-in for the Android device and its .NET bindings: a text label. Nothing is drawn.
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Keeps its text and hint, from android:text and android:hint when inflated. Every write of
    /// Text raises TextChanged, even of the same text, as on the device.
    /// </summary>
    public partial class TextView : View
    {
        private string _text;

        public TextView(Context context) : this(context, null)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _text = XmlAttributeSet.Get(attrs, context, "text") ?? "";
            Hint = XmlAttributeSet.Get(attrs, context, "hint");
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Hint { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }
}
