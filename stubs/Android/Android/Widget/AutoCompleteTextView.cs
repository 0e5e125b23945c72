// Stand-in for the Android device and its .NET bindings: an edit text offering the items of its adapter in a list.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BaseAdapter Adapter { get; set; }
    }
}
