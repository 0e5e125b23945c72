using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner whose text, the size, can also be typed, with an error shown under it.
    /// </summary>
    public class SizeEditableBindableSpinner : FrameLayout
    {
        private string _text = string.Empty;

        public SizeEditableBindableSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler TextChanged;

        public bool ErrorEnabled { get; set; }

        public string Error { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                {
                    return;
                }

                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
