// Stand-in for the Android device and its .NET bindings: a list lays out its items. Nothing is drawn.
using System.Collections.Generic;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// While attached to a window, the list holds one item view per adapter position: each time
    /// the adapter's data changes, the old holders leave and new ones are created and bound.
    /// </summary>
    public partial class RecyclerView
    {
        private readonly List<ViewHolder> _holders = new List<ViewHolder>();

        public override void RemoveAllViews()
        {
            foreach (var holder in _holders)
            {
                _adapter?.OnViewDetachedFromWindow(holder);
            }

            _holders.Clear();
            base.RemoveAllViews();
        }

        internal void LayOutItems()
        {
            RemoveAllViews();
            if (_adapter == null || !IsAttachedToWindow)
            {
                return;
            }

            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                _adapter.OnBindViewHolder(holder, position);
                _holders.Add(holder);
                AddView(holder.ItemView);
                _adapter.OnViewAttachedToWindow(holder);
            }
        }

        public abstract partial class Adapter
        {
            internal RecyclerView Owner { get; set; }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }
        }
    }
}
