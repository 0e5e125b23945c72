// Stand-in for the Android device and its .NET bindings: a view. Nothing is drawn.
using System;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Keeps the state that the app sets and reads back. Inflated from a layout, it takes its id,
    /// visibility and enabled flag from the android: attributes. The device's side (a test or the
    /// Launcher) taps it through <see cref="PerformClick"/> and <see cref="PerformLongClick"/>.
    /// </summary>
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        #region Fields

        private bool _enabled;
        private ViewStates _visibility;

        #endregion

        #region Constructors

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs)
        {
            Context = context;
            var id = context.Resources.IdOf(attrs?.GetAttributeValue(XmlAttributeSet.AndroidNamespace, "id"));
            Id = id == 0 ? NoId : id;
            var visibility = XmlAttributeSet.Get(attrs, context, "visibility");
            // The fields are set, not the virtual properties, so that no override runs before its
            // class is constructed.
            _visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            _enabled = XmlAttributeSet.Get(attrs, context, "enabled") != "false";
        }

        #endregion

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        #region Properties

        public Context Context { get; }

        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public int Id { get; set; }

        public bool IsAttachedToWindow { get; private set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public Java.Lang.Object Tag { get; set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    DispatchVisibilityChanged(this, value);
                }
            }
        }

        #endregion

        #region Public Methods

        public View FindViewById(int id)
        {
            return id == NoId ? null : FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>
        /// Calls the Click handlers; false when there are none.
        /// </summary>
        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }

            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Calls the LongClick handlers, which count as handled unless they say otherwise; true
        /// when one of them handled it.
        /// </summary>
        public virtual bool PerformLongClick()
        {
            if (LongClick == null)
            {
                return false;
            }

            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        #endregion

        #region Protected Methods

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        #endregion

        #region Internal Methods

        internal virtual View FindViewTraversal(int id)
        {
            return id == Id ? this : null;
        }

        internal virtual void DispatchAttachedToWindow()
        {
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            OnDetachedFromWindow();
            IsAttachedToWindow = false;
        }

        #endregion

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }
}
