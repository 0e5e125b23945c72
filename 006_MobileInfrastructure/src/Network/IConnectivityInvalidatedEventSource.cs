/*
 * Source of an Invalidated event that carries connectivity change arguments.
 */
using System;

namespace Mobile.Infrastructure.Network
{
    public interface IConnectivityInvalidatedEventSource
    {
        event Action<ConnectivityChangedEventArgs> Invalidated;
    }
}
