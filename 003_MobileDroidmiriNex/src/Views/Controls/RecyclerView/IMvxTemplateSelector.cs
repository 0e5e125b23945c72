namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Picks a list item's view type from its data and the layout that a view type inflates.
    /// </summary>
    public interface IMvxTemplateSelector
    {
        int GetItemViewType(object item);

        int GetItemLayoutId(int fromViewType);
    }
}
