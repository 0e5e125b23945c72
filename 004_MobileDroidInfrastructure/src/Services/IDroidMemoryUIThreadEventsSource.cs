using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The system's memory warnings, raised on the UI thread.
    /// </summary>
    public interface IDroidMemoryUIThreadEventsSource
    {
        event Action MildMemoryCleanupRequired;

        event Action FullMemoryCleanupRequired;
    }
}
