// Stand-in for the Android device and its .NET bindings: runs work it is handed.
namespace Java.Util.Concurrent
{
    public interface IExecutor : Android.Runtime.IJavaObject
    {
        void Execute(Java.Lang.IRunnable command);
    }
}
