using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A slider with a single thumb between <see cref="MinValue"/> and <see cref="MaxValue"/>;
    /// its value is kept inside them.
    /// </summary>
    [Register("mirinex.SliderWithOneThumb")]
    public sealed class SliderWithOneThumb : View
    {
        private decimal _value;
        private decimal _minValue;
        private decimal _maxValue = 1;

        public SliderWithOneThumb(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler ValueChanged;

        public decimal MinValue
        {
            get => _minValue;
            set
            {
                _minValue = value;
                Value = _value;
            }
        }

        public decimal MaxValue
        {
            get => _maxValue;
            set
            {
                _maxValue = value;
                Value = _value;
            }
        }

        /// <summary>
        /// Moved by the user or set; a value out of the limits is moved to the nearest one.
        /// </summary>
        public decimal Value
        {
            get => _value;
            set
            {
                var clamped = Math.Min(Math.Max(value, _minValue), Math.Max(_minValue, _maxValue));
                if (_value == clamped)
                {
                    return;
                }

                _value = clamped;
                ValueChanged.Raise(this);
            }
        }
    }
}
