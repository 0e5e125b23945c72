/*
 * Runs each StrictMode violation callback at once on the calling thread, with no queue or thread
 * switch.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util.Concurrent;
using URunnable = Java.Lang.IRunnable;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class MainActivityLeakDetectedExecutor : Java.Lang.Object, IExecutor
    {
        public void Execute(URunnable command)
        {
            command.Run();
        }
    }
}
