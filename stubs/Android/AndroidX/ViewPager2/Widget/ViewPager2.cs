// Stand-in for the Android device and its .NET bindings: a pager that shows one page at a time. Nothing is drawn.
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager2.Widget
{
    /// <summary>
    /// Its pages are the items of a list inside it, laid out by the adapter. A jump to a page
    /// tells the callbacks of the page selected; a user's swipe (<see cref="Swipe"/>) goes
    /// through dragging and settling to the page, then back to idle, as on the device.
    /// </summary>
    public sealed class ViewPager2 : ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private readonly List<OnPageChangeCallback> _callbacks = new List<OnPageChangeCallback>();
        private readonly RecyclerView.Widget.RecyclerView _pages;

        public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _pages = new RecyclerView.Widget.RecyclerView(context, null);
            AddView(_pages);
        }

        public RecyclerView.Widget.RecyclerView.Adapter Adapter
        {
            get => _pages.GetAdapter();
            set => _pages.SetAdapter(value);
        }

        public int CurrentItem { get; private set; }

        public int OffscreenPageLimit { get; set; }

        public int ScrollState { get; private set; }

        public bool UserInputEnabled { get; set; } = true;

        public void RegisterOnPageChangeCallback(OnPageChangeCallback callback)
        {
            _callbacks.Add(callback);
        }

        public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback)
        {
            _callbacks.Remove(callback);
        }

        /// <summary>
        /// The page is kept within the adapter's pages; a jump to the page shown does nothing.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            var count = Adapter?.ItemCount ?? 0;
            item = System.Math.Clamp(item, 0, System.Math.Max(count - 1, 0));
            if (count == 0 || item == CurrentItem)
            {
                return;
            }

            if (smoothScroll)
            {
                ChangeScrollState(ScrollStateSettling);
            }

            Select(item);
            if (smoothScroll)
            {
                ChangeScrollState(ScrollStateIdle);
            }
        }

        /// <summary>
        /// The stand-in's way for the user to swipe to a page; nothing happens while user input is
        /// off.
        /// </summary>
        public void Swipe(int item)
        {
            if (!UserInputEnabled)
            {
                return;
            }

            ChangeScrollState(ScrollStateDragging);
            ChangeScrollState(ScrollStateSettling);
            Select(item);
            ChangeScrollState(ScrollStateIdle);
        }

        private void ChangeScrollState(int state)
        {
            ScrollState = state;
            foreach (var callback in _callbacks.ToArray())
            {
                callback.OnPageScrollStateChanged(state);
            }
        }

        private void Select(int item)
        {
            CurrentItem = item;
            foreach (var callback in _callbacks.ToArray())
            {
                callback.OnPageSelected(item);
            }
        }

        /// <summary>
        /// Told of the pager's page changes.
        /// </summary>
        public abstract class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageScrollStateChanged(int state)
            {
            }

            public virtual void OnPageSelected(int position)
            {
            }
        }
    }
}
