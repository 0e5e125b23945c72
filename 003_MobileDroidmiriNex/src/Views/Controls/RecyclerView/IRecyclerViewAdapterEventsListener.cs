namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Hears from a list's adapter when it binds an item.
    /// </summary>
    public interface IRecyclerViewAdapterEventsListener
    {
        void OnItemBound(int position);
    }
}
