// Stand-in for the Android device and its .NET bindings: a lifecycle that its owner moves.
namespace AndroidX.Lifecycle
{
    public class LifecycleRegistry : Lifecycle
    {
        public LifecycleRegistry(ILifecycleOwner provider)
        {
        }
    }
}
