// Stand-in for the Android device and its .NET bindings: a set of fragment changes.
using System;
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// The changes run in order on Commit. The stand-in has no message loop, so Commit runs them
    /// at once, where the device would run them shortly after.
    /// </summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() => _manager.Add(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _operations.Add(() => _manager.Remove(fragment));
            return this;
        }

        /// <summary>
        /// Returns -1: the transaction is not put on a back stack.
        /// </summary>
        public int Commit()
        {
            foreach (var operation in _operations)
            {
                operation();
            }

            _operations.Clear();
            return -1;
        }
    }
}
