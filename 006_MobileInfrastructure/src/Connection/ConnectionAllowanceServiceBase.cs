/*
 * Forwards the network state provider's change event as AvailabilityChanged, and
 * IsConnectionAllowed defaults to network availability. Subclasses that override the property can
 * call RaiseAvailabilityChanged when their own condition changes. Overrides of Dispose must call
 * the base method, or the network handler stays subscribed.
 */
using System;
using Common.Domain.Network;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Server.Connections;

namespace Mobile.Infrastructure.Connection
{
    /// <summary>
    /// Allows connections while the device has a network; platforms add their own conditions.
    /// </summary>
    public abstract class ConnectionAllowanceServiceBase : IConnectionAllowanceService, IDisposable
    {
        private readonly INetworkStateProvider _networkStateProvider;

        protected ConnectionAllowanceServiceBase(INetworkStateProvider networkStateProvider)
        {
            _networkStateProvider = networkStateProvider;
            _networkStateProvider.NetworkStateChanged += RaiseAvailabilityChanged;
        }

        public event Action AvailabilityChanged;

        public virtual bool IsConnectionAllowed => _networkStateProvider.IsNetworkAvailable;

        protected void RaiseAvailabilityChanged()
        {
            AvailabilityChanged.Raise();
        }

        public virtual void Dispose()
        {
            _networkStateProvider.NetworkStateChanged -= RaiseAvailabilityChanged;
        }
    }
}
