// Stand-in for the Android device and its .NET bindings: the ids of a list's items.
namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract partial class Adapter
        {
            /// <summary>
            /// -1 (no id) unless the adapter gives its items ids.
            /// </summary>
            public virtual long GetItemId(int position) => -1;
        }
    }
}
