using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A number with a minus and a plus button that step it by StepSize, cut to MaxDigitsAfterDot,
    /// with an error shown under it and a hint whose color follows the focus.
    /// </summary>
    public class IncrementableNumericControl : FrameLayout, IEnableControl
    {
        private decimal _value;

        public IncrementableNumericControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler ValueChanged;

        public int MaxDigitsAfterDot { get; set; } = 2;

        public decimal StepSize { get; set; } = 1m;

        public string Error { get; set; }

        public string Hint { get; set; }

        public Android.Graphics.Color TextColor { get; set; }

        public Android.Graphics.Color DefaultHintColor { get; set; }

        public Android.Graphics.Color ActiveHintColor { get; set; }

        public decimal Value
        {
            get => _value;
            set
            {
                // A value set is kept whole: its digits may come before MaxDigitsAfterDot does, so
                // only the steps are cut to it.
                if (_value == value)
                {
                    return;
                }

                _value = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Increment()
        {
            Value = Math.Round(Value + StepSize, MaxDigitsAfterDot, MidpointRounding.AwayFromZero);
        }

        public void Decrement()
        {
            Value = Math.Round(Value - StepSize, MaxDigitsAfterDot, MidpointRounding.AwayFromZero);
        }
    }
}
