/*
 * A template selector that gives every item view type 0 and returns, for any view type, the one
 * layout id passed to its constructor.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Shows every item with the same layout.
    /// </summary>
    public sealed class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        public int ItemTemplateId { get; }

        public int GetItemViewType(object item) => 0;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
    }
}
