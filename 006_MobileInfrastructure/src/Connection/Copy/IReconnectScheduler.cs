/*
 * Schedules reconnect attempts, raising ReconnectRequested when one is due, and is told when a
 * reconnect succeeds.
 */
using System;

namespace Mobile.Infrastructure.Connection.Copy
{
    public interface IReconnectScheduler : IDisposable
    {
        void Schedule();
        void OnReconnectSucceeded();
        event Action ReconnectRequested;
    }
}
