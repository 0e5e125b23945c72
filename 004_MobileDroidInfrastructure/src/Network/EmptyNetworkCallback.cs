/*
 * Network callback whose Invalidated event this class never raises.
 */
using System;

namespace Mobile.Droid.Infrastructure.Network
{
    public class EmptyNetworkCallback : INetworkCallback {
        public event Action Invalidated;
    }
}
