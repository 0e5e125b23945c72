/*
 * Feeds an Android list from any IEnumerable. Setting ItemsSource moves the collection-change
 * subscription to the new source and refreshes the list, and every later change in the source
 * refreshes it again. Both NotifyDataSetChanged overloads end in RealNotifyDataSetChanged, which
 * subclasses can override. GetView either rebinds a recycled row to the item at that position or
 * builds a new row through CreateBindableView.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// A list adapter over an items source: each row is a <see cref="IMvxListItemView"/> inflated
    /// from <see cref="ItemTemplateId"/> with the item as its data context; a row of the same
    /// template is reused. It follows the source's collection changes.
    /// </summary>
    public class MvxAdapter : BaseAdapter
    {
        #region Fields

        private IEnumerable _itemsSource;

        #endregion

        #region Constructors

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        /// <summary>
        /// Used when Android recreates the managed wrapper for an existing Java object. Context and
        /// BindingContext stay null in that case.
        /// </summary>
        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        #endregion

        #region Properties

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        /// <summary>
        /// Changing this stops older rows from being reused, because GetView compares each recycled
        /// row's TemplateId with it.
        /// </summary>
        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Setting the same collection again does nothing, which avoids a second
                // subscription and a needless refresh.
                if (ReferenceEquals(_itemsSource, value))
                {
                    return;
                }

                // The old collection is unhooked first, so its later changes no longer refresh
                // this list.
                if (_itemsSource is INotifyCollectionChanged oldObservable)
                {
                    oldObservable.CollectionChanged -= OnItemsSourceCollectionChanged;
                }

                _itemsSource = value;

                if (_itemsSource is INotifyCollectionChanged newObservable)
                {
                    newObservable.CollectionChanged += OnItemsSourceCollectionChanged;
                }

                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Counting walks the whole source on every call; a null source counts as 0.
        /// </summary>
        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        #endregion

        #region Public Methods

        public object GetRawItem(int position)
        {
            // A position past the end, or a null source, gives null instead of throwing.
            return _itemsSource?.Cast<object>().ElementAtOrDefault(position);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var dataContext = GetRawItem(position);

            // Example: with ItemTemplateId 7, a recycled row whose TemplateId is 5 is not reused,
            // and a new row is inflated.
            if (convertView?.Tag is IMvxListItemView reused && reused.TemplateId == ItemTemplateId)
            {
                reused.DataContext = dataContext;
                return reused.Content;
            }

            return CreateBindableView(dataContext, parent, ItemTemplateId).Content;
        }

        /// <summary>
        /// The change details in e are not used here; every kind of change causes the same full
        /// refresh.
        /// </summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetChanged()
        {
            RealNotifyDataSetChanged();
        }

        #endregion

        #region Protected Methods

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new BaseListItemView(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        protected virtual void RealNotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        #endregion

        #region Private Methods

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        #endregion
    }
}
