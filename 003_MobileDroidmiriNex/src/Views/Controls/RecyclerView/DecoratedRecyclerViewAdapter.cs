/*
 * Maps list positions onto an optional header at position 0, the source items, and an optional
 * footer at the last position, using two reserved view types for the decorations and the template
 * selector for items. OnCreateViewHolder inflates each row through a fresh binding context and
 * picks a holder factory; OnBindViewHolder then sets the holder's data context to the item or to
 * the header or footer context. SetCollectionAdapter, Activate and Deactivate decide whether the
 * source's collection changes are followed. Every change, including the visibility and data
 * context setters, ends in a full NotifyDataSetChanged that also raises DataSetChanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using ViewHolder = AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A list's adapter over an items source with an optional header row before the items and
    /// footer row after them. Each row is inflated through its own binding context, whose data
    /// context is the item (or the header's or footer's data context). While active it follows the
    /// source's collection changes.
    /// </summary>
    public class DecoratedRecyclerViewAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        #region Fields

        /// <summary>
        /// Reserved view types at the bottom of the int range; item view types from the selector
        /// must not be either value, or those rows are built as header or footer rows.
        /// </summary>
        private const int HeaderViewType = int.MinValue;
        private const int FooterViewType = int.MinValue + 1;

        private readonly LayoutInflater _layoutInflater;
        private readonly int _headerId;
        private readonly int _footerId;
        private readonly IRecyclerViewAdapterEventsListener _eventsListener;

        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _viewHolderCreator;
        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _headerViewHolderCreator;
        private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _footerViewHolderCreator;
        private INotifyPropertyChanged _headerDataContext;
        private INotifyPropertyChanged _footerDataContext;
        private bool _isHeaderVisible = true;
        private bool _isFooterVisible = true;
        /// <summary>
        /// True between Activate and Deactivate; only then is the adapter subscribed to the
        /// source's changes.
        /// </summary>
        private bool _isActive;

        #endregion

        #region Constructors

        public DecoratedRecyclerViewAdapter(Context context, int headerId, int footerId, IRecyclerViewAdapterEventsListener eventsListener)
        {
            _layoutInflater = LayoutInflater.From(context);
            _headerId = headerId;
            _footerId = footerId;
            _eventsListener = eventsListener;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the item's index in ItemsSource, header excluded, when an item row is
        /// clicked.
        /// </summary>
        public event Action<int> ItemSelected;

        public event Action DataSetChanged;

        #endregion

        #region Properties

        public IMvxTemplateSelector ItemTemplateSelector { get; set; }

        public IEnumerable ItemsSource { get; private set; }

        public bool IsHeaderVisible
        {
            get => _isHeaderVisible;
            set => Change(ref _isHeaderVisible, value);
        }

        public bool IsFooterVisible
        {
            get => _isFooterVisible;
            set => Change(ref _isFooterVisible, value);
        }

        public INotifyPropertyChanged HeaderDataContext
        {
            get => _headerDataContext;
            set => Change(ref _headerDataContext, value);
        }

        public INotifyPropertyChanged FooterDataContext
        {
            get => _footerDataContext;
            set => Change(ref _footerDataContext, value);
        }

        /// <summary>
        /// A header needs both a layout id other than 0 and the visible flag; the footer follows
        /// the same rule.
        /// </summary>
        private bool HasHeader => _headerId != 0 && _isHeaderVisible;

        private bool HasFooter => _footerId != 0 && _isFooterVisible;

        /// <summary>
        /// A null source counts as zero items; e.g. five items with a header and a footer give an
        /// ItemCount of 7.
        /// </summary>
        private int ItemsCount => ItemsSource?.GetCount() ?? 0;

        public override int ItemCount => ItemsCount + (HasHeader ? 1 : 0) + (HasFooter ? 1 : 0);

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows a new items source, following its changes while the adapter is active.
        /// </summary>
        public void SetCollectionAdapter(IEnumerable itemsSource)
        {
            // The old source is unsubscribed before it is replaced, so only the current source is
            // ever followed.
            Unsubscribe();
            ItemsSource = itemsSource;
            if (_isActive)
            {
                Subscribe();
            }

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Rows laid out before the creator is set are made again with it, as the next layout pass
        /// does on a device.
        /// </summary>
        public void SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            _viewHolderCreator = creator;
            NotifyDataSetChanged();
        }

        public void SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator) => _headerViewHolderCreator = creator;

        public void SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator) => _footerViewHolderCreator = creator;

        public void Activate()
        {
            _isActive = true;
            Subscribe();
        }

        public void Deactivate()
        {
            _isActive = false;
            Unsubscribe();
        }

        /// <summary>
        /// Re-binds every row when the list is attached again.
        /// </summary>
        public void OnRecyclerViewAttachedToWindow()
        {
            NotifyDataSetChanged();
        }

        public void OnRecyclerViewDetachedFromWindow()
        {
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            // Every refresh path, including collection changes and the property setters, passes
            // through here, so DataSetChanged listeners see each one.
            DataSetChanged.Raise();
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            (holder as MvxRecyclerViewHolder)?.OnAttachedToWindow();
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            (holder as MvxRecyclerViewHolder)?.OnDetachedFromWindow();
        }

        public override int GetItemViewType(int position)
        {
            if (HasHeader && position == 0)
            {
                return HeaderViewType;
            }

            // The footer takes the last position: with a header, three items and a footer,
            // position 4 is the footer and positions 1 to 3 are items.
            if (HasFooter && position == ItemCount - 1)
            {
                return FooterViewType;
            }

            // Item rows require ItemTemplateSelector to be set.
            return ItemTemplateSelector.NotNull().GetItemViewType(GetItem(position));
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var (layoutId, creator) = viewType switch
            {
                HeaderViewType => (_headerId, _headerViewHolderCreator),
                FooterViewType => (_footerId, _footerViewHolderCreator),
                _ => (ItemTemplateSelector.NotNull().GetItemLayoutId(viewType),
                    _viewHolderCreator ?? (ItemTemplateSelector as IExtendedTemplateSelector)?.GetViewHolderCreator(viewType))
            };

            // Each row gets its own binding context with no data context yet; OnBindViewHolder
            // sets it.
            var context = new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(_layoutInflater), null);
            var view = context.BindingInflate(layoutId, parent, false);
            // With no creator at all, a plain MvxRecyclerViewHolder is used.
            var holder = (creator ?? ((v, c) => new MvxRecyclerViewHolder(v, c))).Invoke(view, context);
            if (viewType != HeaderViewType && viewType != FooterViewType)
            {
                // The index is looked up from the holder's data context at click time, so a
                // recycled holder reports the item it shows now.
                view.Click += (_, _) => ItemSelected.Raise(ItemsSource.IndexOf(holder.DataContext));
            }

            return holder;
        }

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            var viewHolder = (MvxRecyclerViewHolder)holder;
            switch (GetItemViewType(position))
            {
                case HeaderViewType:
                    viewHolder.DataContext = HeaderDataContext;
                    break;
                case FooterViewType:
                    viewHolder.DataContext = FooterDataContext;
                    break;
                default:
                    viewHolder.DataContext = GetItem(position);
                    // The listener gets the item's index without the header: position 1 with a
                    // header shown is item 0.
                    _eventsListener.OnItemBound(position - (HasHeader ? 1 : 0));
                    break;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cast and ElementAt let any IEnumerable serve as the source, not only lists.
        /// </summary>
        private object GetItem(int position) => ItemsSource.NotNull().Cast<object>().ElementAt(position - (HasHeader ? 1 : 0));

        private void Change<T>(ref T field, T value)
        {
            // No equality check: the value is stored and the whole list refreshed on every set,
            // even to the same value.
            field = value;
            NotifyDataSetChanged();
        }

        private void Subscribe()
        {
            if (ItemsSource is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged += OnCollectionChanged;
            }
        }

        private void Unsubscribe()
        {
            if (ItemsSource is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged -= OnCollectionChanged;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any kind of change, whether add, remove, move or reset, refreshes the whole list
            // rather than single rows.
            NotifyDataSetChanged();
        }

        #endregion
    }
}
