using System;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Collects garbage when the device reports memory pressure, from its creation until disposed.
    /// </summary>
    public interface IDroidMemoryCleanupUIThreadService : IDisposable
    {
    }
}
