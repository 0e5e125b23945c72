using System;
using Core.Binding.Core;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.CoreBinding
{
    /// <summary>
    /// Updates the views at once: the views live on the thread that the host drives them from
    /// (the device's main looper), which is where view models raise their changes. A change that a
    /// view model raises on the app's main thread, where the connections run, is handed to the UI
    /// thread instead.
    /// </summary>
    public sealed class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public bool RequestMainThreadAction(Action action)
        {
            if (MainThreadAssert.IsMainThread())
            {
                Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(action);
                return true;
            }

            action();
            return true;
        }
    }
}
