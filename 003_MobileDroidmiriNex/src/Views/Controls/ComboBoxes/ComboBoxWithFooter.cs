using System.Windows.Input;
using Android.Content;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// A combo box with a footer under its list: the footer shows FooterDataContext, and a tap on
    /// it runs FooterClick, when it can, and closes the list.
    /// </summary>
    public class ComboBoxWithFooter : ComboBox
    {
        public ComboBoxWithFooter(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public object FooterDataContext { get; set; }

        public ICommand FooterClick { get; set; }

        public void OnFooterClicked()
        {
            if (FooterClick?.CanExecute(FooterDataContext) == true)
            {
                FooterClick.Execute(FooterDataContext);
            }

            ClosePopupIfShown();
        }
    }
}
