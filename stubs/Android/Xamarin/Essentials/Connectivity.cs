// Stand-in for the Android device and its .NET bindings: Xamarin.Essentials' connectivity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's connectivity. It starts from the host's network interfaces that are up; the
    /// device's side (a test or the Launcher) changes it with <see cref="Change"/>.
    /// </summary>
    public static class Connectivity
    {
        #region Fields

        private static ConnectionProfile[] _connectionProfiles = NetworkInterface.GetAllNetworkInterfaces()
            .Where(i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(i => ProfileOf(i.NetworkInterfaceType))
            .Distinct()
            .ToArray();

        private static NetworkAccess _networkAccess = _connectionProfiles.Length > 0 ? NetworkAccess.Internet : NetworkAccess.None;

        #endregion

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess => _networkAccess;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles => _connectionProfiles;

        /// <summary>
        /// The device's side, not in the bound API: the network changes and ConnectivityChanged is
        /// raised on the calling thread.
        /// </summary>
        public static void Change(NetworkAccess networkAccess, params ConnectionProfile[] connectionProfiles)
        {
            _networkAccess = networkAccess;
            _connectionProfiles = connectionProfiles;
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(networkAccess, connectionProfiles));
        }

        private static ConnectionProfile ProfileOf(NetworkInterfaceType type)
        {
            switch (type)
            {
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.GigabitEthernet:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.FastEthernetFx:
                    return ConnectionProfile.Ethernet;
                case NetworkInterfaceType.Wireless80211:
                    return ConnectionProfile.WiFi;
                case NetworkInterfaceType.Wwanpp:
                case NetworkInterfaceType.Wwanpp2:
                    return ConnectionProfile.Cellular;
                default:
                    return ConnectionProfile.Unknown;
            }
        }
    }
}
