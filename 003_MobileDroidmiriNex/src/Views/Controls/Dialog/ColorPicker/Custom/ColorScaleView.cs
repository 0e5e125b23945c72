using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    /// <summary>
    /// The hue strip of the custom picker: its colours run from left to right, and a touch moves
    /// the position (0 at the left to 1 at the right) to the touched point.
    /// </summary>
    [Register("mirinex.ColorScaleView")]
    public sealed class ColorScaleView : View
    {
        private Color[] _colors;
        private double _position;

        public ColorScaleView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            Touch += OnTouched;
        }

        public event EventHandler PositionChanged;

        public Color[] Colors
        {
            get => _colors;
            set
            {
                _colors = value;
                Invalidate();
            }
        }

        public double Position
        {
            get => _position;
            set
            {
                _position = value;
                Invalidate();
            }
        }

        private void OnTouched(object sender, TouchEventArgs e)
        {
            if (Width <= 0)
            {
                e.Handled = false;
                return;
            }

            Position = Math.Clamp(e.Event.GetX() / Width, 0, 1);
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
