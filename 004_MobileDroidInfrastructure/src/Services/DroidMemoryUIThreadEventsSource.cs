using System;
using Mobile.Droid.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Raises the trim-memory events the application receives from the system on the UI thread: the
    /// levels that the trim-memory status counts as critical ask for a full cleanup, the others for a
    /// mild one.
    /// </summary>
    public class DroidMemoryUIThreadEventsSource : IDroidMemoryUIThreadEventsSource
    {
        public event Action MildMemoryCleanupRequired;

        public event Action FullMemoryCleanupRequired;

        public void OnTrimMemory(MemoryTrimEventType type)
        {
            switch (type)
            {
                case MemoryTrimEventType.RunningCritical:
                case MemoryTrimEventType.Moderate:
                case MemoryTrimEventType.Complete:
                    FullMemoryCleanupRequired?.Invoke();
                    break;
                default:
                    MildMemoryCleanupRequired?.Invoke();
                    break;
            }
        }
    }
}
