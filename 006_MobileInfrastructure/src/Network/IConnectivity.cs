using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// The device's network connectivity. It is fed by the device (ConnectivityWrapper), which
    /// comes into the build with the Android stand-in.
    /// </summary>
    public interface IConnectivity : IDisposable
    {
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChangedInUIThread;

        bool HasInternetAccess { get; }

        IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }
}
