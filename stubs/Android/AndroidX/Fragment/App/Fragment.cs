// Stand-in for the Android device and its .NET bindings: a part of a screen. Nothing is drawn.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Its callbacks run as its FragmentManager moves it: up through OnAttach, OnCreate, the view
    /// (OnCreateView, put in its container, OnViewCreated, OnViewStateRestored), OnStart and
    /// OnResume; down through OnPause, OnStop, OnDestroyView (the view leaves its container),
    /// OnDestroy and OnDetach. There is no saved state, so each Bundle is null.
    /// </summary>
    public partial class Fragment : Java.Lang.Object
    {
        #region Fields

        private FragmentManager _manager;
        private LifecycleState _state;

        #endregion

        #region Properties

        public FragmentActivity Activity { get; private set; }

        public Context Context => Activity;

        public LayoutInflater LayoutInflater => Activity?.LayoutInflater;

        public string Tag { get; private set; }

        public View View { get; private set; }

        internal int ContainerId { get; private set; }

        internal FragmentManager Manager => _manager;

        #endregion

        #region Lifecycle

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        #endregion

        #region Internal Methods

        internal void Attach(FragmentManager manager, int containerViewId, string tag)
        {
            _manager = manager;
            Activity = manager.Host;
            ContainerId = containerViewId;
            Tag = tag;
        }

        internal void MoveToState(LifecycleState target)
        {
            for (; _state < target && Activity != null; _state++)
            {
                switch (_state)
                {
                    case LifecycleState.Initialized:
                        OnAttach(Activity);
                        OnCreate(null);
                        break;
                    case LifecycleState.Created:
                        CreateView();
                        OnStart();
                        break;
                    default:
                        OnResume();
                        break;
                }
            }

            for (; _state > target; _state--)
            {
                switch (_state)
                {
                    case LifecycleState.Resumed:
                        OnPause();
                        break;
                    case LifecycleState.Started:
                        OnStop();
                        OnDestroyView();
                        (View?.Parent as ViewGroup)?.RemoveView(View);
                        View = null;
                        break;
                    default:
                        OnDestroy();
                        OnDetach();
                        _manager = null;
                        Activity = null;
                        break;
                }
            }
        }

        internal virtual void CreateView()
        {
            // AndroidX throws Java.Lang.IllegalArgumentException here, with the resource name in
            // its message, while this stub throws System.ArgumentException and gives only the
            // hexadecimal id.
            var container = ContainerId == 0 ? null : Activity.FindViewById<ViewGroup>(ContainerId)
                ?? throw new System.ArgumentException($"No view found for id 0x{ContainerId:x} for fragment {GetType().Name}");
            View = OnCreateView(LayoutInflater, container, null);
            if (View != null)
            {
                container?.AddView(View);
                OnViewCreated(View, null);
            }

            OnViewStateRestored(null);
        }

        #endregion
    }
}
