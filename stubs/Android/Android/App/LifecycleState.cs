// Stand-in for the Android device and its .NET bindings: how far a component has come to life.
namespace Android.App
{
    /// <summary>
    /// The states an activity and its fragments pass through, in order.
    /// </summary>
    internal enum LifecycleState
    {
        Initialized,
        Created,
        Started,
        Resumed
    }
}
