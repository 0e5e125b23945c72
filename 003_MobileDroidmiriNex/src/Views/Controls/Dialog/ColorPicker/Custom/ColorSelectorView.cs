using System;
using System.Drawing;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    /// <summary>
    /// The circle laid over the colour area: it shows the current colour, and a touch moves it to
    /// the touched point, given as fractions (0 to 1) of the area's width and height.
    /// </summary>
    [Register("mirinex.ColorSelectorView")]
    public sealed class ColorSelectorView : View
    {
        private PointF _circlePosition;
        private Color _currentColor;

        public ColorSelectorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            Touch += OnTouched;
        }

        public event EventHandler CirclePositionChanged;

        public Color CurrentColor
        {
            get => _currentColor;
            set
            {
                _currentColor = value;
                Invalidate();
            }
        }

        public PointF CirclePosition
        {
            get => _circlePosition;
            set
            {
                _circlePosition = value;
                Invalidate();
            }
        }

        private void OnTouched(object sender, TouchEventArgs e)
        {
            if (Width <= 0 || Height <= 0)
            {
                e.Handled = false;
                return;
            }

            CirclePosition = new PointF(Math.Clamp(e.Event.GetX() / Width, 0, 1), Math.Clamp(e.Event.GetY() / Height, 0, 1));
            CirclePositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
