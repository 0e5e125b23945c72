// Stand-in for the Android device and its .NET bindings: a list whose rows are its children. Nothing is drawn or scrolled.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Shows its adapter's rows as its children, the first row at position 0.
    /// </summary>
    public partial class ListView : ViewGroup
    {
        public const int InvalidPosition = -1;

        public ListView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The position of the row that <paramref name="view"/> is, or lies in; otherwise
        /// <see cref="InvalidPosition"/>.
        /// </summary>
        public int GetPositionForView(View view)
        {
            for (var current = view; current != null; current = current.Parent as View)
            {
                if (current.Parent == this)
                {
                    for (var i = 0; i < ChildCount; i++)
                    {
                        if (GetChildAt(i) == current)
                        {
                            return i;
                        }
                    }
                }
            }

            return InvalidPosition;
        }
    }
}
