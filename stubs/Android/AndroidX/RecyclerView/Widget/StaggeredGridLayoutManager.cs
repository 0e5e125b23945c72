// Stand-in for the Android device and its .NET bindings: a list's staggered grid. Nothing is drawn.
namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Places items in spans of different heights; the stand-in has one span.
    /// </summary>
    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public int[] FindLastCompletelyVisibleItemPositions(int[] into) => new[] { LastItemPosition };
    }
}
