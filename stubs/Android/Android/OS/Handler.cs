// Stand-in for the Android device and its .NET bindings: posts callbacks to a looper. Nothing is posted yet, so removing callbacks has nothing to remove.
using System;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
        }

        public void RemoveCallbacks(Action action)
        {
        }
    }
}
