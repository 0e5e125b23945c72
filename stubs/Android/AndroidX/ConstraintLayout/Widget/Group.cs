// Stand-in for the Android device and its .NET bindings: a group of a constraint layout's views shown or hidden together; the stand-in keeps its own visibility.
using Android.Content;
using Android.Util;

namespace AndroidX.ConstraintLayout.Widget
{
    public class Group : ConstraintHelper
    {
        public Group(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
