/*
 * Rebuilds its child views from scratch on every change: setting ItemsSource, or any change the
 * source reports, clears the panel and calls the view factory once per item, in order. It listens
 * only to the current source, moving its handler when the source is replaced.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A horizontal line of views in <see cref="ItemsPanel"/>, one made by the view factory for
    /// each item of <see cref="ItemsSource"/>; made again whenever the items change.
    /// </summary>
    public sealed class HorizontalItemsControl : FrameLayout
    {
        #region Fields

        private IEnumerable _itemsSource;
        private Func<object, Context, View> _viewFactory;

        #endregion

        public HorizontalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // LinearLayout is horizontal by default, which gives the single line of views.
            ItemsPanel = new LinearLayout(context, null);
            AddView(ItemsPanel);
        }

        public event Action ViewModelsToViewsSynced;

        public LinearLayout ItemsPanel { get; }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                // Unhooking the old source stops its later changes from rebuilding this control.
                if (_itemsSource is INotifyCollectionChanged oldItems)
                {
                    oldItems.CollectionChanged -= OnItemsChanged;
                }

                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newItems)
                {
                    newItems.CollectionChanged += OnItemsChanged;
                }

                SyncViews();
            }
        }

        /// <summary>
        /// Set before <see cref="ItemsSource"/>, which it makes the views of.
        /// </summary>
        public void SetViewFactory(Func<object, Context, View> viewFactory)
        {
            _viewFactory = viewFactory;
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => SyncViews();

        private void SyncViews()
        {
            ItemsPanel.RemoveAllViews();
            // With no source or no factory the panel stays empty and ViewModelsToViewsSynced is
            // not raised.
            if (_itemsSource == null || _viewFactory == null)
            {
                return;
            }

            foreach (var item in _itemsSource)
            {
                // Views are made anew on every sync, so state held in an earlier item view is
                // lost; e.g. adding one item to three rebuilds all four views.
                ItemsPanel.AddView(_viewFactory(item, Context));
            }

            ViewModelsToViewsSynced?.Invoke();
        }
    }
}
