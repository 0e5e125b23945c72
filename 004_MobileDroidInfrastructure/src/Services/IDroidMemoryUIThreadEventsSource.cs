using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The device's memory-pressure notices, raised on the UI thread.
    /// </summary>
    public interface IDroidMemoryUIThreadEventsSource
    {
        /// <summary>
        /// Memory runs low; a collection some time later is enough.
        /// </summary>
        event Action MildMemoryCleanupRequired;

        /// <summary>
        /// Memory is critical; everything that can be freed should be freed now.
        /// </summary>
        event Action FullMemoryCleanupRequired;
    }
}
