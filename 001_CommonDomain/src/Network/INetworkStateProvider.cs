using System;

namespace Common.Domain.Network
{
    /// <summary>
    /// Whether the device has a network, as the device reports it.
    /// </summary>
    public interface INetworkStateProvider
    {
        bool IsNetworkAvailable { get; }

        event Action NetworkStateChanged;
    }
}
