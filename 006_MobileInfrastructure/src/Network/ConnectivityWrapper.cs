/*
 * Adapts the static Xamarin.Essentials Connectivity API to IConnectivity. It translates platform
 * connection profiles into this namespace's ConnectionProfile values and NetworkAccess into a
 * boolean. The constructor subscribes to the platform's ConnectivityChanged event, and each
 * notification is re-raised as ConnectivityChangedInUIThread with converted arguments. Dispose
 * removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Xamarin.Essentials;
using ConnectionProfile = Mobile.Infrastructure.Network.ConnectionProfile;

namespace Mobile.Infrastructure.Network
{
    [Export(InstanceKind.Singleton, typeof(IConnectivity))]
    public sealed class ConnectivityWrapper : IConnectivity
    {
        public ConnectivityWrapper()
        {
            Connectivity.ConnectivityChanged += OnConnectivityChanged;
        }

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChangedInUIThread;

        /// <summary>
        /// Only NetworkAccess.Internet counts as access. Every other NetworkAccess value reads as
        /// false.
        /// </summary>
        public bool HasInternetAccess => Connectivity.NetworkAccess == NetworkAccess.Internet;

        public IEnumerable<ConnectionProfile> ConnectionProfiles
        {
            get
            {
                // Each read queries the platform again and returns a new converted array.
                return Connectivity.ConnectionProfiles.Select(Convert).ToArray();
            }
        }

        private static ConnectionProfile Convert(global::Xamarin.Essentials.ConnectionProfile connectionProfile)
        {
            switch (connectionProfile)
            {
                case global::Xamarin.Essentials.ConnectionProfile.Unknown:
                    return ConnectionProfile.Unknown;
                case global::Xamarin.Essentials.ConnectionProfile.Bluetooth:
                    return ConnectionProfile.Bluetooth;
                case global::Xamarin.Essentials.ConnectionProfile.Cellular:
                    return ConnectionProfile.Cellular;
                case global::Xamarin.Essentials.ConnectionProfile.Ethernet:
                    return ConnectionProfile.Ethernet;
                case global::Xamarin.Essentials.ConnectionProfile.WiFi:
                    return ConnectionProfile.WiFi;
                default:
                    // A profile value with no mapping throws here, which makes both the
                    // ConnectionProfiles getter and the change handler throw as well.
                    throw new ArgumentOutOfRangeException(nameof(connectionProfile), connectionProfile, null);
            }

        }

        private void OnConnectivityChanged(object sender, global::Xamarin.Essentials.ConnectivityChangedEventArgs args)
        {
            ConnectionProfile[] connectionProfiles =
                args.ConnectionProfiles
                    .Select(Convert)
                    .ToArray();

            bool hasInternetAccess = args.NetworkAccess == NetworkAccess.Internet;

            // The platform's sender is passed through unchanged. The two-argument constructor
            // leaves ProtocolType as Unset.
            ConnectivityChangedInUIThread.Raise(sender,
                new Network.ConnectivityChangedEventArgs(hasInternetAccess, connectionProfiles));
        }

        public void Dispose()
        {
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
        }
    }
}
