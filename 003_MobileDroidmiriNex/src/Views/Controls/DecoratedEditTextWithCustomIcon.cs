using Android.Content;
using Android.Util;
using Android.Widget;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A labelled text field with its error and a custom end icon: it holds its own edit text,
    /// which the text bindings read and write.
    /// </summary>
    public class DecoratedEditTextWithCustomIcon : TextInputLayout
    {
        #region Constructors

        public DecoratedEditTextWithCustomIcon(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            AddView(new EditText(context));
        }

        #endregion
    }
}
