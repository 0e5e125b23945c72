using System;
using Common.Domain.Network;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// The network is available while the device has internet access; each change of the device's
    /// connectivity is reported.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(INetworkStateProvider))]
    public sealed class NetworkStateProvider : INetworkStateProvider
    {
        private readonly IConnectivity _connectivity;

        public NetworkStateProvider(IConnectivity connectivity)
        {
            _connectivity = connectivity;
            _connectivity.ConnectivityChangedInUIThread += (sender, e) => NetworkStateChanged.Raise();
        }

        public bool IsNetworkAvailable => _connectivity.HasInternetAccess;

        public event Action NetworkStateChanged;
    }
}
