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
    /// OnDetach.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> _fragments = new List<Fragment>();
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

            _fragments.Add(fragment);
            fragment.Attach(this, containerViewId, tag);
            fragment.MoveToState(_state);
        }

        internal void Remove(Fragment fragment)
        {
            if (_fragments.Remove(fragment))
            {
                fragment.MoveToState(LifecycleState.Initialized);
            }
        }

        internal void MoveToState(LifecycleState state)
        {
            _state = state;
            foreach (var fragment in _fragments.ToArray())
            {
                fragment.MoveToState(state);
            }
        }
    }
}
