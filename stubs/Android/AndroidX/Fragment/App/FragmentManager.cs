// Stand-in for the Android device and its .NET bindings: the fragments of an activity.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Holds the added fragments in order and moves each one to its activity's state: a fragment
    /// added to a resumed activity runs at once through to OnResume, a removed one through to
    /// OnDetach. Changed on the UI thread and read from any (a host's test): each change puts a new
    /// array in place of the one before.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        private Fragment[] _fragments = Array.Empty<Fragment>();
        private LifecycleState _state;

        internal FragmentManager(FragmentActivity host)
        {
            Host = host;
        }

        public IList<Fragment> Fragments => _fragments.ToList();

        internal FragmentActivity Host { get; }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return _fragments.LastOrDefault(f => f.Tag == tag);
        }

        internal void Add(Fragment fragment, int containerViewId, string tag)
        {
            if (_fragments.Contains(fragment))
            {
                throw new InvalidOperationException("Fragment already added: " + fragment.GetType().Name);
            }

            _fragments = _fragments.Append(fragment).ToArray();
            fragment.Attach(this, containerViewId, tag);
            fragment.MoveToState(_state);
        }

        internal void Remove(Fragment fragment)
        {
            var kept = _fragments.Where(f => f != fragment).ToArray();
            if (kept.Length < _fragments.Length)
            {
                _fragments = kept;
                fragment.MoveToState(LifecycleState.Initialized);
            }
        }

        internal void MoveToState(LifecycleState state)
        {
            _state = state;
            foreach (var fragment in _fragments)
            {
                fragment.MoveToState(state);
            }
        }
    }
}
