// Stand-in for the Android device and its .NET bindings: the frame a pager's page fragment sits in.
using Android.Widget;

namespace AndroidX.ViewPager2.Adapter
{
    public sealed class FragmentViewHolder : RecyclerView.Widget.RecyclerView.ViewHolder
    {
        internal FragmentViewHolder(FrameLayout container) : base(container)
        {
        }

        /// <summary>
        /// The id of the page bound here.
        /// </summary>
        internal long PageId { get; set; }
    }
}
