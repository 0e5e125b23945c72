/*
 * Supplies the rows of the combo box popup and also builds the separate view shown for the current
 * selection. Rows whose template id matches ItemTemplateId are built by a pluggable creator
 * function when one is set; other rows fall back to the base adapter. A click on a creator-built
 * row is turned into ItemIndexClicked, carrying the row's position in its ListView, which ComboBox
 * handles. Every data-change notification first asserts that it runs on the UI thread.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using System.Collections.Specialized;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    public class ComboBoxAdapter : MvxAdapter
    {
        public event Action<int> ItemIndexClicked;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxAdapter));

        /// <summary>
        /// Both creators receive the inflater holder, the data context, the parent view and the
        /// template id, and return the bound item view.
        /// </summary>
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropdownItemViewCreator;
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemViewCreator;

        /// <summary>
        /// The binding context starts with no data context of its own.
        /// </summary>
        public ComboBoxAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
            _logger.Info($"{nameof(ComboBoxAdapter)} ctor 1");
        }

        protected ComboBoxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            _logger.Info($"{nameof(ComboBoxAdapter)} ctor 2");
        }

        /// <summary>
        /// Each notification path asserts the UI thread before forwarding, so updating ItemsSource
        /// from a background thread fails the assertion here.
        /// </summary>
        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged(e);
        }


        public override void NotifyDataSetChanged()
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged();
        }
        protected override void RealNotifyDataSetChanged()
        {
            ThreadAssert.IsUI();
            base.RealNotifyDataSetChanged();
        }
        public override void NotifyDataSetInvalidated()
        {
            ThreadAssert.IsUI();
            base.NotifyDataSetInvalidated();
        }

        private void InstanceLog(string message)
        {
            _logger.Info($"{GetHashCode()} {message}");
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            InstanceLog($"{nameof(CreateBindableView)}, {nameof(templateId)}: {templateId}");

            // Falls back to the base view when the template id differs from ItemTemplateId or when
            // no dropdown creator has been set.
            if ((templateId != ItemTemplateId) || _dropdownItemViewCreator == null)
            {
                return base.CreateBindableView(dataContext, parent, templateId);
            }

            var result = _dropdownItemViewCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            // Only creator-built rows get this handler, so rows from the fallback path never raise
            // ItemIndexClicked.
            result.Content.Click += ((EventHandler)ItemOnClick).AsWeak();

            return result;
        }

        public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
        {
            // Returns null when no selected-item creator has been set.
            return _selectedItemViewCreator?.Invoke(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        /// <summary>
        /// Returns the adapter so calls can be chained, unlike SetSelectedItemViewCreator, which
        /// returns nothing.
        /// </summary>
        public ComboBoxAdapter SetDropdownItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemCreator)
        {
            _dropdownItemViewCreator = itemCreator;
            return this;
        }

        public void SetSelectedItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator)
        {
            _selectedItemViewCreator = selectedItemCreator;
        }

        private void ItemOnClick(object sender, EventArgs e)
        {
            InstanceLog($"{nameof(ItemOnClick)}");

            var clickedTextView = (View)sender;
            // The clicked view must be a direct child of a ListView; otherwise no index is raised.
            if (!(clickedTextView.Parent is ListView listView))
            {
                return;
            }

            // GetPositionForView maps the row view back to its adapter position, which ComboBox
            // uses to look up the item in ItemsSource.
            var clickedItemIndex = listView.GetPositionForView(clickedTextView);
            ItemIndexClicked.Raise(clickedItemIndex);
        }
    }
}
