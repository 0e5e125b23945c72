using System;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.CoreBinding
{
    /// <summary>
    /// Updates the views at once: the views live on the thread that the host drives them from
    /// (the device's main looper), which is where view models raise their changes.
    /// </summary>
    public sealed class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public bool RequestMainThreadAction(Action action)
        {
            action();
            return true;
        }
    }
}
