// Stand-in for the Android device and its .NET bindings: a list's linear layout. Nothing is drawn.
using Android.Content;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Places items in one column.
    /// </summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }

        public int FindLastCompletelyVisibleItemPosition() => LastItemPosition;
    }
}
