using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    /// <summary>
    /// The saturation and value square of the custom picker, shaded from white and black towards
    /// its main (pure hue) colour.
    /// </summary>
    [Register("mirinex.ColorAreaView")]
    public sealed class ColorAreaView : View
    {
        private Color _mainColor;

        public ColorAreaView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public Color MainColor
        {
            get => _mainColor;
            set
            {
                _mainColor = value;
                Invalidate();
            }
        }
    }
}
