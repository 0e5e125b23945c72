// Stand-in for the Android device and its .NET bindings: a list's adapter, layout manager and view holder.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        private Adapter _adapter;
        private LayoutManager _layoutManager;

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Adapter GetAdapter() => _adapter;

        public void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                _adapter.Owner = null;
            }

            _adapter = adapter;
            if (adapter != null)
            {
                adapter.Owner = this;
            }

            LayOutItems();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null)
            {
                layout.RecyclerView = this;
            }
        }

        public void SetItemAnimator(ItemAnimator animator)
        {
        }

        /// <summary>
        /// Gives the list its items; a change of its data lays the list out again.
        /// </summary>
        public abstract partial class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void NotifyDataSetChanged()
            {
                Owner?.LayOutItems();
            }
        }

        /// <summary>
        /// Places the list's item views.
        /// </summary>
        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            public virtual void RemoveAllViews()
            {
                RecyclerView?.RemoveAllViews();
            }

            /// <summary>
            /// Nothing is drawn, so every item counts as fully shown: the last one is the last
            /// fully visible.
            /// </summary>
            internal int LastItemPosition => (RecyclerView?.GetAdapter()?.ItemCount ?? 0) - 1;
        }

        /// <summary>
        /// Animates item changes.
        /// </summary>
        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        /// <summary>
        /// Holds the view of one list item.
        /// </summary>
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }
    }
}
