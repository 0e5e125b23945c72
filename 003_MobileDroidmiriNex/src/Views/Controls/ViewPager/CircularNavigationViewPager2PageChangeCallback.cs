using AndroidX.ViewPager2.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// Once a swipe has settled, it swaps a copy page for the real page of its tab (without
    /// animation) and selects that tab in the adapter.
    /// </summary>
    public sealed class CircularNavigationViewPager2PageChangeCallback : ViewPager2.OnPageChangeCallback
    {
        #region Fields

        private readonly ViewPager2Adapter _adapter;
        private readonly ViewPager2 _viewPager2;

        #endregion

        #region Constructors

        public CircularNavigationViewPager2PageChangeCallback(ViewPager2Adapter adapter, ViewPager2 viewPager2)
        {
            _adapter = adapter;
            _viewPager2 = viewPager2;
        }

        #endregion

        #region Overridden Members

        public override void OnPageScrollStateChanged(int state)
        {
            base.OnPageScrollStateChanged(state);
            var tabCount = _adapter.ItemCountReal;
            if (state != ViewPager2.ScrollStateIdle || tabCount == 0)
            {
                return;
            }

            var tabIndex = ViewPager2CircularNavigationFragmentsProvider.ToTabIndex(_viewPager2.CurrentItem, tabCount);
            if (_viewPager2.CurrentItem != tabIndex + 1)
            {
                _viewPager2.SetCurrentItem(tabIndex + 1, false);
            }

            _adapter.SetSelectedTabFromUIIfPossible(tabIndex);
        }

        #endregion
    }
}
