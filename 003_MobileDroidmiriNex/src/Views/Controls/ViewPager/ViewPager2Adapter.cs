using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using AndroidX.ViewPager2.Adapter;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public class ViewPager2Adapter : FragmentStateAdapter
    {
        /// <summary>
        /// OffscreenPageLimit counts pages on each side of the current one, so 99 keeps up to 99
        /// pages on each side alive rather than recreating them.
        /// </summary>
        private const int NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways = 99; // Literally forever. In this app we should never see more tabs than this value

        private readonly ViewPager2 _viewPager2;
        private readonly ViewPager2CircularNavigationFragmentsProvider _viewPager2CircularNavigationFragmentsProvider;
        private readonly CircularNavigationViewPager2PageChangeCallback _circularNavigationViewPager2PageChangeCallback;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewPager2Adapter));

        /// <summary>
        /// Once set, UpdateFragments returns at once, so collection or property events that arrive
        /// after disposal do nothing.
        /// </summary>
        private bool _isDisposed;
        private ITabViewModel? _selectedTabViewModel;
        private IUIThreadCollection<ITabViewModel>? _tabViewModels;

        /// <summary>
        /// Passes a LifecycleRegistry built here around a new LifecycleOwner as the adapter's
        /// lifecycle. The remaining setup matches the FragmentActivity constructor.
        /// </summary>
        public ViewPager2Adapter(FragmentManager fragmentManager, ViewPager2 viewPager2) : base(fragmentManager, new LifecycleRegistry(new LifecycleOwner()))
        {
            _viewPager2 = viewPager2;
            // The pager's Context is cast to MainActivity, so a pager hosted anywhere else makes
            // this cast throw InvalidCastException.
            _viewPager2CircularNavigationFragmentsProvider = new ViewPager2CircularNavigationFragmentsProvider((MainActivity)_viewPager2.Context!);
            _circularNavigationViewPager2PageChangeCallback = new CircularNavigationViewPager2PageChangeCallback(this, _viewPager2);
            
            // The adapter attaches itself to the pager and registers the page-change callback,
            // which holds references to both the adapter and the pager.
            _viewPager2.Adapter = this;
            _viewPager2.OffscreenPageLimit = NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways;
            
            _viewPager2.RegisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
        }
        
        public ViewPager2Adapter(FragmentActivity fragmentActivity, ViewPager2 viewPager2) : base(fragmentActivity)
        {
            _viewPager2 = viewPager2;
            _viewPager2CircularNavigationFragmentsProvider = new ViewPager2CircularNavigationFragmentsProvider((MainActivity)_viewPager2.Context!);
            _circularNavigationViewPager2PageChangeCallback = new CircularNavigationViewPager2PageChangeCallback(this, _viewPager2);
            
            _viewPager2.Adapter = this;
            _viewPager2.OffscreenPageLimit = NumberOfTabsToRenderAroundActiveTabToHaveAllTabsActiveAlways;
            
            _viewPager2.RegisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
        }

        [SetToNullAfterBinding]
        public IUIThreadCollection<ITabViewModel>? TabViewModels
        {
            get => _tabViewModels;
            set
            {
                // The same instance is ignored, so binding the same collection again does not add
                // duplicate subscriptions.
                if (ReferenceEquals(_tabViewModels, value))
                {
                    return;
                }

                _logger.Info($"The Pager {_viewPager2.GetHashCode()} setting TabViewModels. Value is {value.FormatForLog()}");
                
                // The order matters. Unsubscribe reads TabViewModels, so it must run before the
                // field changes, and subscribing and refreshing must run after.
                UnsubscribeFromTabViewModels();

                _tabViewModels = value;

                SubscribeToTabViewModels();
                UpdateFragments();
                InitAdapterIfNeeded();
            }
        }

        public ITabViewModel? SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                // While the pager is scrolling, a new selection is dropped completely and the
                // keyboard stays as it is.
                if (_viewPager2.ScrollState != ViewPager2.ScrollStateIdle)
                {
                    return;
                }
                
                // The keyboard is hidden whenever the pager is idle, even when the selection does
                // not change.
                _viewPager2.HideKeyboard();
                
                if (ReferenceEquals(_selectedTabViewModel, value))
                {
                    return;
                }
                
                _selectedTabViewModel = value;
            
                // Listeners are notified before the pager moves to the selected page.
                SelectedTabViewModelChanged.Raise(this);
                
                InitAdapterIfNeeded();
            }
        }

        /// <summary>
        /// Gives -1 when nothing is selected, when there is no collection, or when the selected tab
        /// is not in the collection.
        /// </summary>
        private int SelectedTabViewModelIndex => SelectedTabViewModel == null
            ? -1
            : TabViewModels?.IndexOf(SelectedTabViewModel) ?? -1;

        /// <summary>
        /// Pager positions are one higher than tab indices, so tab 0 is page 1 and tab 2 is page 3.
        /// </summary>
        private int SelectedTabIndex => SelectedTabViewModelIndex + 1;

        /// <summary>
        /// The count comes from the provider and can differ from ItemCountReal, which counts the
        /// tabs themselves.
        /// </summary>
        public override int ItemCount => _viewPager2CircularNavigationFragmentsProvider.ViewPager2AdapterItemCountForCircularNavigation;

        public int ItemCountReal => TabViewModels?.Count() ?? 0;

        public bool IsSwipeLocked
        {
            get => !_viewPager2.UserInputEnabled;
            set => _viewPager2.UserInputEnabled = !value;
        }

        /// <summary>
        /// Position is used directly as an index into TabViewModels and must be in range, or
        /// ElementAt throws. No equality check is made, so the event fires even when the tab is
        /// unchanged.
        /// </summary>
        public void SetSelectedTabFromUIIfPossible(int position)
        {
            if (_viewPager2.ScrollState != ViewPager2.ScrollStateIdle)
            {
                return;
            }
            
            // The field is written directly, skipping the setter's keyboard hiding and pager move,
            // since the pager is already showing this page.
            _selectedTabViewModel = TabViewModels?.ElementAt(position);
            
            SelectedTabViewModelChanged.Raise(this);
        }

        [UsedImplicitly]
        public event EventHandler? SelectedTabViewModelChanged;

        private void UnsubscribeFromTabViewModels()
        {
            if (TabViewModels != null)
            {
                TabViewModels.CollectionChanged -= UpdateFragments;

                foreach (var tabViewModel in TabViewModels)
                {
                    tabViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }
        }

        public override Fragment CreateFragment(int position) => _viewPager2CircularNavigationFragmentsProvider.CreateFragment(position);

        /// <summary>
        /// Does nothing until there are items and a selected tab in the collection. After that it
        /// makes sure the adapter is attached and jumps to the selected page.
        /// </summary>
        private void InitAdapterIfNeeded()
        {
            if (ItemCount == 0 || SelectedTabViewModelIndex < 0)
            {
                return;
            }

            // Attaches the adapter again if the pager's adapter was cleared.
            _viewPager2.Adapter ??= this;

            if (_viewPager2.CurrentItem != SelectedTabIndex)
            {
                // Passing false jumps without a smooth-scroll animation.
                _viewPager2.SetCurrentItem(SelectedTabIndex, false);
            }
        }

        private void SubscribeToTabViewModels()
        {
            if (TabViewModels != null)
            {
                TabViewModels.CollectionChanged += UpdateFragments;

                foreach (var tabViewModel in TabViewModels)
                {
                    tabViewModel.PropertyChanged += OnPropertyChanged;
                }
            }
        }

        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ITabViewModel.Title):
                // An empty property name signals that all properties changed, so it refreshes the
                // pages just as a Title change does.
                case "":
                    UpdateFragments();
                    break;
            }
        }

        /// <summary>
        /// Keeps the per-tab property subscriptions in step with added and removed tabs before the
        /// pages are refreshed.
        /// </summary>
        private void UpdateFragments(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (ITabViewModel tabViewModel in e.OldItems)
                {
                    tabViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (ITabViewModel tabViewModel in e.NewItems)
                {
                    tabViewModel.PropertyChanged += OnPropertyChanged;
                }
            }

            UpdateFragments();
        }

        private void UpdateFragments()
        {
            if (TabViewModels == null || _isDisposed)
            {
                return;
            }

            // The provider gets the collection before NotifyDataSetChanged, so item count and item
            // ids already reflect it when the pager queries them.
            _viewPager2CircularNavigationFragmentsProvider.SetTabViewModels(TabViewModels);

            NotifyDataSetChanged();

            InitAdapterIfNeeded();
        }

        /// <summary>
        /// FragmentStateAdapter uses ContainsItem and GetItemId together to match retained
        /// fragments to pages, so both come from the provider and must agree.
        /// </summary>
        public override bool ContainsItem(long itemId)
        {
            return _viewPager2CircularNavigationFragmentsProvider.ContainsItem(itemId);
        }

        public override long GetItemId(int position)
        {
            return _viewPager2CircularNavigationFragmentsProvider.GetItemId(position);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set whether or not disposing is true, so refreshes stop on the finalizer
            // path as well.
            _isDisposed = true;

            if (disposing)
            {
                // The callback is unregistered and the pager detached only on explicit disposal.
                _viewPager2.UnregisterOnPageChangeCallback(_circularNavigationViewPager2PageChangeCallback);
                _viewPager2.Adapter = null;
            }

            base.Dispose(disposing);
        }
    }
}
