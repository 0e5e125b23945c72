// Stand-in for the Android device and its .NET bindings: an editable text field. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class EditText : TextView
    {
        public EditText(Context context) : this(context, null)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
