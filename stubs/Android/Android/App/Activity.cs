// Stand-in for the Android device and its .NET bindings: a screen of the app. Nothing is drawn.
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// A screen: its content view sits in a frame that is attached to the window once the
    /// activity has resumed, and detached when it is destroyed. The host drives the callbacks
    /// through <see cref="Instrumentation"/>; going up, the activity's callback runs before its
    /// fragments move, going down after them.
    /// </summary>
    public partial class Activity : Context
    {
        #region Fields

        private readonly FrameLayout _content;
        private LayoutInflater _layoutInflater;

        #endregion

        public Activity()
        {
            _content = new FrameLayout(this);
        }

        #region Properties

        public bool IsFinishing { get; private set; }

        public LayoutInflater LayoutInflater => _layoutInflater ??= LayoutInflater.From(this);

        #endregion

        #region Public Methods

        public T FindViewById<T>(int id) where T : View => _content.FindViewById<T>(id);

        /// <summary>
        /// Marks the activity as finishing; the host destroys it.
        /// </summary>
        public virtual void Finish()
        {
            IsFinishing = true;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void SetContentView(int layoutResID)
        {
            _content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, _content);
        }

        public virtual void SetContentView(View view)
        {
            _content.RemoveAllViews();
            _content.AddView(view);
        }

        #endregion

        #region Lifecycle

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            MoveFragmentsTo(LifecycleState.Created);
        }

        internal void PerformStart()
        {
            OnStart();
            MoveFragmentsTo(LifecycleState.Started);
        }

        internal void PerformResume()
        {
            OnResume();
            MoveFragmentsTo(LifecycleState.Resumed);
            if (!_content.IsAttachedToWindow)
            {
                _content.DispatchAttachedToWindow();
            }
        }

        internal void PerformPause()
        {
            MoveFragmentsTo(LifecycleState.Started);
            OnPause();
        }

        internal void PerformStop()
        {
            MoveFragmentsTo(LifecycleState.Created);
            OnStop();
        }

        internal void PerformDestroy()
        {
            MoveFragmentsTo(LifecycleState.Initialized);
            OnDestroy();
            if (_content.IsAttachedToWindow)
            {
                _content.DispatchDetachedFromWindow();
            }
        }

        internal virtual void MoveFragmentsTo(LifecycleState state)
        {
        }

        #endregion
    }
}
