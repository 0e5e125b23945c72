using System;
using System.Globalization;
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A field for a number: Value is the typed text read as a decimal, with an error shown under
    /// it. A value set is kept whole, as in IncrementableNumericControl: its digits may come before
    /// MaxDigitsAfterDot does.
    /// </summary>
    public class NumericControl : FrameLayout
    {
        private string _text = string.Empty;

        public NumericControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler ValueChanged;

        public int MaxDigitsAfterDot { get; set; } = 2;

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
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public decimal Value
        {
            get => Text.ParseDecimalOrDefault();
            set => Text = value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
