namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// The levels of the system's trim-memory events, with the platform's values.
    /// </summary>
    public enum MemoryTrimEventType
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
