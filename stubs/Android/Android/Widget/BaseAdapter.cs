// Stand-in for the Android device and its .NET bindings: a list adapter whose observers hear of data-set changes. Nothing is drawn.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// A list's adapter: its rows' count, items and views. Notifications reach the list views
    /// that show it.
    /// </summary>
    public abstract class BaseAdapter : Java.Lang.Object
    {
        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// Raised by <see cref="NotifyDataSetChanged"/> and <see cref="NotifyDataSetInvalidated"/>.
        /// </summary>
        public event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual void NotifyDataSetChanged()
        {
            DataSetChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual void NotifyDataSetInvalidated()
        {
            DataSetChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
