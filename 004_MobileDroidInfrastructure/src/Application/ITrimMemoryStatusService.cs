using System;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Remembers when the system last asked the app to free memory urgently.
    /// </summary>
    public interface ITrimMemoryStatusService
    {
        /// <summary>
        /// The time (UTC) of the last critical trim-memory event, or null when there was none.
        /// </summary>
        DateTime? TryGetLastTimeOfCriticalEvent();

        /// <summary>
        /// Called on the main thread for each trim-memory event of the system.
        /// </summary>
        void RegisterEvent(MemoryTrimEventType type);
    }
}
