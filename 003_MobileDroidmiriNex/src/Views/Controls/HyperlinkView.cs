using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A text shown as a link; a tap runs its bound command.
    /// </summary>
    public class HyperlinkView : TextView
    {
        #region Constructors

        public HyperlinkView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        #endregion
    }
}
