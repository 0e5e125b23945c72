using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// A combo box whose rows may use different layouts: each row's template is the adapter's for its item,
    /// or the one <see cref="ItemTemplateSelector"/> picks for it once set.
    /// </summary>
    public class ComboBoxWithMultipleLayouts : ComboBox
    {
        private IMvxTemplateSelector _itemTemplateSelector;

        public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Picks the layout of the selected item and of each dropdown row; a selector that also names
        /// view holders binds each row through its holder.
        /// </summary>
        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                _itemTemplateSelector = value;
                Adapter.SetSelectedItemViewCreator(CreateItemView);
                Adapter.SetDropdownItemViewCreator(CreateItemView);
            }
        }

        private BaseListItemView CreateItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var viewType = _itemTemplateSelector.GetItemViewType(dataContext);
            var itemView = new BaseListItemView(layoutInflaterHolder, dataContext, parent, _itemTemplateSelector.GetItemLayoutId(viewType));
            // The holder follows the row's binding context, which keeps it as long as the row.
            (_itemTemplateSelector as IExtendedTemplateSelector)?.GetViewHolderCreator(viewType)(itemView.Content, itemView.AndroidBindingContext);
            return itemView;
        }
    }
}
