// Stand-in for the Android device and its .NET bindings: a piece of work to run.
namespace Java.Lang
{
    public interface IRunnable : Android.Runtime.IJavaObject
    {
        void Run();
    }
}
