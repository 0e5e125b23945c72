// Stand-in for the Android device and its .NET bindings: a pager's adapter whose pages are fragments. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.ViewPager2.Adapter
{
    /// <summary>
    /// Each page is a frame holding the fragment of its item id: the fragment is created once per
    /// id, added to the fragment manager into its frame when the frame is laid out, and moved into
    /// a new frame (its lifecycle kept) when the pages are laid out again. A data change removes
    /// the fragments of ids the adapter no longer contains.
    /// </summary>
    public abstract class FragmentStateAdapter : RecyclerView.Widget.RecyclerView.Adapter
    {
        private static int _nextContainerId = 0x00a00001;

        private readonly FragmentManager _fragmentManager;
        private readonly Dictionary<long, Fragment.App.Fragment> _fragments = new Dictionary<long, Fragment.App.Fragment>();

        protected FragmentStateAdapter(FragmentActivity fragmentActivity) : this(fragmentActivity.SupportFragmentManager, null)
        {
        }

        protected FragmentStateAdapter(FragmentManager fragmentManager, Lifecycle.Lifecycle lifecycle)
        {
            _fragmentManager = fragmentManager;
        }

        public abstract Fragment.App.Fragment CreateFragment(int position);

        public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

        public override long GetItemId(int position) => position;

        public sealed override RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new FragmentViewHolder(new FrameLayout(parent.Context) { Id = _nextContainerId++ });
        }

        public sealed override void OnBindViewHolder(RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var pageId = GetItemId(position);
            ((FragmentViewHolder)holder).PageId = pageId;
            if (!_fragments.ContainsKey(pageId))
            {
                _fragments[pageId] = CreateFragment(position);
            }
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            var page = (FragmentViewHolder)holder;
            var container = (FrameLayout)page.ItemView;
            var fragment = _fragments[page.PageId];
            if (fragment.View != null)
            {
                (fragment.View.Parent as ViewGroup)?.RemoveView(fragment.View);
                container.AddView(fragment.View);
            }
            else if (fragment.Manager == null)
            {
                _fragmentManager.BeginTransaction().Add(container.Id, fragment, "f" + page.PageId).Commit();
            }
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            foreach (var page in _fragments.Where(p => !ContainsItem(p.Key)).ToArray())
            {
                _fragments.Remove(page.Key);
                if (page.Value.Manager != null)
                {
                    _fragmentManager.BeginTransaction().Remove(page.Value).Commit();
                }
            }
        }
    }
}
