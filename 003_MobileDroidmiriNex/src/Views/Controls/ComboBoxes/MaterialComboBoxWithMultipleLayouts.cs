using Android.Content;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// The material-styled combo box whose rows may use different layouts.
    /// </summary>
    public class MaterialComboBoxWithMultipleLayouts : ComboBox
    {
        public MaterialComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
