// Stand-in for the Android device and its .NET bindings: the levels of the system's trim-memory callback.
namespace Android.Content
{
    public enum TrimMemory
    {
        RunningModerate = 5,
        RunningLow = 10,
        RunningCritical = 15,
        UiHidden = 20,
        Background = 40,
        Moderate = 60,
        Complete = 80
    }
}
