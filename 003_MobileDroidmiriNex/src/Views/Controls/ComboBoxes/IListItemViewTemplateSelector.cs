using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// Picks each item's layout and makes its bound view: a dropdown row, or the collapsed box's
    /// view of the selected item.
    /// </summary>
    public interface IListItemViewTemplateSelector : IMvxTemplateSelector
    {
        /// <param name="templateId">The layout <see cref="IMvxTemplateSelector.GetItemLayoutId"/> gives the item.</param>
        BaseListItemView CreateItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId);

        /// <param name="templateId">The combo box's layout for its selected item.</param>
        BaseListItemView CreateSelectedItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId);
    }
}
