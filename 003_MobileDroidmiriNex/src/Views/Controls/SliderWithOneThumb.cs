using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A slider with a single thumb between <see cref="MinValue"/> and <see cref="MaxValue"/>.
    /// </summary>
    [Register("mirinex.SliderWithOneThumb")]
    public sealed class SliderWithOneThumb : View
    {
        private decimal _value;

        public SliderWithOneThumb(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler ValueChanged;

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        /// <summary>
        /// Moved by the user or set.
        /// </summary>
        public decimal Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                ValueChanged.Raise(this);
            }
        }
    }
}
