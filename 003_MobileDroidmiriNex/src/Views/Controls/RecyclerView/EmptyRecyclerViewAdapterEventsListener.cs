namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A listener that ignores the adapter's events.
    /// </summary>
    public sealed class EmptyRecyclerViewAdapterEventsListener : IRecyclerViewAdapterEventsListener
    {
        public void OnItemBound(int position)
        {
        }
    }
}
