/*
 * A RecyclerView base that reads header, footer and item template layout ids from XML attributes,
 * ensures a layout manager exists, and exposes bindable properties that forward to the
 * DecoratedRecyclerViewAdapter a subclass sets. While attached to a window it listens to the view
 * tree. A global layout raises ItemsSourceInflated once the items source has items, and a scroll
 * change notifies the shared IRecyclerViewEvents service and raises ScrolledToBottom when the last
 * item turns from hidden to completely visible. Attaching activates the adapter and subscribes to
 * its item selection, which updates SelectedIndex; detaching reverses this.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Mobile.Droid.Infrastructure.Services;
using Common.Domain.Application;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class DecoratedRecyclerViewBase : AndroidX.RecyclerView.Widget.RecyclerView, IRecyclerViewAdapterEventsListener,
        ViewTreeObserver.IOnScrollChangedListener, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Resolved from the root resolver in the XML constructor and notified of every scroll
        /// change.
        /// </summary>
        private readonly IRecyclerViewEvents _recyclerViewEvents;

        /// <summary>
        /// Layout resource ids read from the styleable attributes, each 0 when its attribute is
        /// absent.
        /// </summary>
        protected readonly int FooterId;
        protected readonly int HeaderId;

        protected readonly int ListItemTemplateId;

        private int _lastBoundItemPosition;

        /// <summary>
        /// Set to true on the first global layout that sees a non-empty items source; nothing in
        /// this class resets it.
        /// </summary>
        public bool IsItemsSourceInflated;
        /// <summary>
        /// True when the previous scroll check found the final item not completely visible, so the
        /// next check can detect the change from hidden to visible.
        /// </summary>
        private bool _lastItemWasHidden;
        private int _selectedIndex;

        // ReSharper disable once UnusedMember.Global
        public event System.Action ScrolledToBottom;

        // ReSharper disable once UnusedMember.Global
        public event System.Action ItemsSourceInflated;

        protected DecoratedRecyclerViewBase(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DecoratedRecyclerViewBase(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            // A layout manager the RecyclerView constructor created from XML is kept; otherwise a
            // guarded linear one is installed.
            if (IsLayoutManagerNull())
                SetLayoutManager(new MvxGuardedLinearLayoutManager(context));

            // The `using` declaration disposes the typed array once the constructor ends, after
            // the three ids are read.
            using var ta = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.DecoratedAsyncRecyclerView);
            HeaderId = ta.GetResourceId(Resource.Styleable.DecoratedAsyncRecyclerView_dara_header_layout, default);
            FooterId = ta.GetResourceId(Resource.Styleable.DecoratedAsyncRecyclerView_dara_footer_layout, default);
            ListItemTemplateId = ta.GetResourceId(Resource.Styleable.DecoratedAsyncRecyclerView_dara_item_template, default);

            _recyclerViewEvents = RootResolver.Instance.Resolve<IRecyclerViewEvents>();
        }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public new DecoratedRecyclerViewAdapter Adapter
        {
            get => GetAdapter() as DecoratedRecyclerViewAdapter;
            protected set => SetAdapter(value.NotNull());
        }

        public bool? IsHeaderVisible
        {
            get => Adapter?.IsHeaderVisible;
            [UsedImplicitly]
            set
            {
                // A null value from binding leaves visibility unchanged.
                if (value == null) return;
                Adapter.NotNull().IsHeaderVisible = value.Value;
            }
        }

        public bool? IsFooterVisible
        {
            get => Adapter?.IsFooterVisible;
            [UsedImplicitly]
            set
            {
                if (value == null) return;
                Adapter.NotNull().IsFooterVisible = value.Value;
            }
        }

        public INotifyPropertyChanged HeaderDataContext
        {
            get => Adapter?.HeaderDataContext;
            set => Adapter.NotNull().HeaderDataContext = value;
        }

        public INotifyPropertyChanged FooterDataContext
        {
            get => Adapter?.FooterDataContext;
            [UsedImplicitly]
            set => Adapter.NotNull().FooterDataContext = value;
        }

        // ReSharper disable once MemberCanBePrivate.Global
        [SetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            // Setting replaces the adapter's collection through SetCollectionAdapter, and the
            // getter reads ItemsSource back from the adapter.
            [UsedImplicitly]
            set => Adapter.NotNull().SetCollectionAdapter(value);
        }

        public int LastBoundItemPosition
        {
            get => _lastBoundItemPosition;
            [UsedImplicitly]
            set
            {
                // Equal values return early, so LastBoundItemPositionChanged fires only on a real
                // change.
                if (_lastBoundItemPosition == value) return;
                _lastBoundItemPosition = value;
                LastBoundItemPositionChanged.Raise();
            }
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            [UsedImplicitly]
            set
            {
                // Unlike LastBoundItemPosition, SelectedIndexChanged is raised even when the same
                // index is selected again.
                _selectedIndex = value;
                SelectedIndexChanged.Raise(this);
            }
        }

        [UsedImplicitly]
        public event EventHandler LastBoundItemPositionChanged;
        [UsedImplicitly]
        public event EventHandler SelectedIndexChanged;

        public void OnGlobalLayout()
        {
            // With no items, the listener stays registered and the check runs again on the next
            // layout pass.
            if (ItemsSource == default || ItemsSource.GetCount() == 0)
                return;

            // Removing the listener makes ItemsSourceInflated fire once per attachment;
            // OnAttachedToWindow adds the listener again.
            ViewTreeObserver.NotNull().RemoveOnGlobalLayoutListener(this);
            IsItemsSourceInflated = true;
            ItemsSourceInflated.Raise();
        }

        public void OnScrollChanged()
        {
            _recyclerViewEvents.RaiseScrollChanged();

            if (ItemsSource == default)
                return;

            var itemsCount = ItemsSource.GetCount();

            // A staggered grid reports one position per span and the largest is taken. Any other
            // layout manager gives null, which ends the check.
            var lastVisibleItemIndex = GetLayoutManager() switch
            {
                LinearLayoutManager layoutManager => layoutManager.FindLastCompletelyVisibleItemPosition(),
                StaggeredGridLayoutManager layoutManager => layoutManager.FindLastCompletelyVisibleItemPositions(default).Max(),
                _ => (int?)default
            };

            if (lastVisibleItemIndex == default)
                return;

            // Example with 10 items: an earlier check at position 7 left the flag true. Position 9
            // now gives 9+1<10, which is false, so the change from hidden to shown raises
            // ScrolledToBottom once. Later checks at 9 don't raise it again, because the cached
            // flag is already false.
            var lastItemWasHiddenCache = _lastItemWasHidden && itemsCount > 0;
            _lastItemWasHidden = lastVisibleItemIndex + 1 < itemsCount && itemsCount > 0;

            if (lastItemWasHiddenCache && !_lastItemWasHidden)
                ScrolledToBottom?.Invoke();
        }

        /// <summary>
        /// Called by the adapter when this view is its events listener.
        /// </summary>
        public void OnItemBound(int position)
        {
            LastBoundItemPosition = position;
        }

        /// <summary>
        /// Sealing stops subclasses from overriding this, so the call from the base constructor
        /// always runs this body.
        /// </summary>
        public sealed override void SetLayoutManager(LayoutManager layout)
        {
            base.SetLayoutManager(layout);
        }

        public void SetItemTemplateSelector(IMvxTemplateSelector value)
        {
            Adapter.NotNull().ItemTemplateSelector = value;
        }

        private bool IsLayoutManagerNull()
        {
            return GetLayoutManager() == default;
        }

        /// <summary>
        /// Returns this so the three creator setters can be chained.
        /// </summary>
        public DecoratedRecyclerViewBase SetViewHolderCreator(Func<View, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetViewHolderCreator(creator);
            return this;
        }

        public DecoratedRecyclerViewBase SetHeaderViewHolderCreator(Func<View, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetHeaderViewHolderCreator(creator);
            return this;
        }

        public DecoratedRecyclerViewBase SetFooterViewHolderCreator(Func<View, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
        {
            Adapter.NotNull().SetFooterViewHolderCreator(creator);
            return this;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // SetWillNotDraw(false) lets the view's own drawing run.
            SetWillNotDraw(false);

            // Listeners are added on each attach and removed on detach, so repeated attach cycles
            // don't stack them.
            ViewTreeObserver.AddOnScrollChangedListener(this);
            ViewTreeObserver.AddOnGlobalLayoutListener(this);

            if (IsAttachedToWindow)
            {
                // The adapter is activated, then told of the attach and subscribed for selection,
                // which feeds SelectedIndex.
                Adapter.NotNull().Activate();
            }

            if (Adapter is not null)
            {
                Adapter.OnRecyclerViewAttachedToWindow();
                Adapter.ItemSelected += OnItemSelected;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            ViewTreeObserver.RemoveOnScrollChangedListener(this);
            ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            // Layout manager child views are removed before the adapter is deactivated and the
            // base detach runs.
            GetLayoutManager()?.RemoveAllViews();

            if (Adapter is not null)
            {
                // Unsubscribing mirrors the attach subscription, so reattaching doesn't add a
                // second handler.
                Adapter.ItemSelected -= OnItemSelected;
                Adapter?.Deactivate();
                Adapter?.OnRecyclerViewDetachedFromWindow();
            }

            base.OnDetachedFromWindow();
        }

        private void OnItemSelected(int itemIndex)
        {
            SelectedIndex = itemIndex;
        }
    }
}
