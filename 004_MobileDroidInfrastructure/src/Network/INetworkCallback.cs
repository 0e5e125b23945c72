using System;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// The device's network callback.
    /// </summary>
    public interface INetworkCallback
    {
        /// <summary>
        /// Raised when the device's networks change.
        /// </summary>
        event Action Invalidated;
    }
}
