// Stand-in for the Android device and its .NET bindings: an animation, which ends at once.
using System;

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        public bool IsRunning { get; protected set; }

        public abstract void Start();

        public void Cancel()
        {
            IsRunning = false;
        }
    }
}
