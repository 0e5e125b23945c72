using Android.Content;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// The material-styled combo box whose rows may use different layouts: once
    /// <see cref="ItemTemplateSelector"/> is set, it makes the rows and the selected item's view.
    /// </summary>
    public class MaterialComboBoxWithMultipleLayouts : ComboBox
    {
        private IListItemViewTemplateSelector _itemTemplateSelector;

        public MaterialComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// The label over the box.
        /// </summary>
        public string Hint { get; set; }

        /// <summary>
        /// The layout of the selected item's view; set before <see cref="ItemTemplateSelector"/>.
        /// </summary>
        public int SelectedItemTemplateId { get; set; }

        public IListItemViewTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                _itemTemplateSelector = value;
                Adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, _) =>
                    value.CreateItemView(inflater, dataContext, parent, value.GetItemLayoutId(value.GetItemViewType(dataContext))));
                Adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, _) =>
                    value.CreateSelectedItemView(inflater, dataContext, parent, SelectedItemTemplateId));
            }
        }
    }
}
