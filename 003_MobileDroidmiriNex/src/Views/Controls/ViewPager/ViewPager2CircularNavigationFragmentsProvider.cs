using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Mobile.Droid.miriNex.Infrastructure.Navigation;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// The pages of a pager that swipes round: the tabs at positions 1 to n, with a copy of the
    /// last tab before them (position 0) and a copy of the first after them (position n + 1), so
    /// a swipe past either end lands on a page that the pager then swaps for the real one.
    /// </summary>
    public sealed class ViewPager2CircularNavigationFragmentsProvider
    {
        #region Constants

        /// <summary>
        /// The page ids of a tab: its real page and its copies before and after the real pages.
        /// </summary>
        private const int PagesPerTab = 3;

        #endregion

        #region Fields

        private readonly MainActivity _mainActivity;
        private Dictionary<ITabViewModel, long> _tabIds = new Dictionary<ITabViewModel, long>();
        private long _nextTabId;
        private ITabViewModel[] _tabViewModels = new ITabViewModel[0];

        #endregion

        #region Constructors

        public ViewPager2CircularNavigationFragmentsProvider(MainActivity mainActivity)
        {
            _mainActivity = mainActivity;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The tabs and their two copies; no page at all without tabs.
        /// </summary>
        public int ViewPager2AdapterItemCountForCircularNavigation => _tabViewModels.Length == 0 ? 0 : _tabViewModels.Length + 2;

        #endregion

        #region Public Methods

        /// <summary>
        /// The index of the tab shown at the pager position: the copies give the last and the
        /// first tab.
        /// </summary>
        public static int ToTabIndex(int position, int tabCount) => (position - 1 + tabCount) % tabCount;

        public void SetTabViewModels(IEnumerable<ITabViewModel> tabViewModels)
        {
            _tabViewModels = tabViewModels.ToArray();
            _tabIds = _tabViewModels.Distinct().ToDictionary(t => t, t => _tabIds.TryGetValue(t, out var id) ? id : _nextTabId++);
        }

        /// <summary>
        /// The view named after the tab's view model, bound to it.
        /// </summary>
        public Fragment CreateFragment(int position)
        {
            var tabViewModel = _tabViewModels[ToTabIndex(position, _tabViewModels.Length)];
            return (Fragment)DroidNavigationService.CreateView(DroidNavigationService.FindViewType(tabViewModel), tabViewModel, _mainActivity);
        }

        /// <summary>
        /// A tab keeps its ids while it stays among the tabs, so its pages are kept across changes;
        /// a tab removed gives up its ids.
        /// </summary>
        public long GetItemId(int position)
        {
            var slot = position == 0 ? 1 : position == _tabViewModels.Length + 1 ? 2 : 0;
            return _tabIds[_tabViewModels[ToTabIndex(position, _tabViewModels.Length)]] * PagesPerTab + slot;
        }

        public bool ContainsItem(long itemId)
        {
            return Enumerable.Range(0, ViewPager2AdapterItemCountForCircularNavigation).Any(position => GetItemId(position) == itemId);
        }

        #endregion
    }
}
