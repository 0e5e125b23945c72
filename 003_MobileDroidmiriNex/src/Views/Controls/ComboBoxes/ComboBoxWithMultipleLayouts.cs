using Android.Content;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// A combo box whose rows may use different layouts: each row's template is the adapter's for its item.
    /// </summary>
    public class ComboBoxWithMultipleLayouts : ComboBox
    {
        public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
