using System.Windows.Input;
using Android.Content;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// A combo box with a footer under its list: the footer's data context and the command of a tap
    /// on it are bound to FooterDataContext and FooterClick.
    /// </summary>
    public class ComboBoxWithFooter : ComboBox
    {
        public ComboBoxWithFooter(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public object FooterDataContext { get; set; }

        public ICommand FooterClick { get; set; }
    }
}
