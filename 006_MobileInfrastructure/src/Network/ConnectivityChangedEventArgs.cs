/*
 * Carries a connectivity snapshot: whether internet access is available, the connection profiles
 * at that moment and a protocol type.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network
{

    public sealed class ConnectivityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// This shorter form is used when no protocol is known. It chains to the full constructor
        /// with ProtocolType.Unset.
        /// </summary>
        public ConnectivityChangedEventArgs(bool hasInternetAccess, IEnumerable<ConnectionProfile> connectionProfiles)
            : this(hasInternetAccess, connectionProfiles, ProtocolType.Unset)
        {
        }

        public ConnectivityChangedEventArgs(bool hasInternetAccess, IEnumerable<ConnectionProfile> connectionProfiles, ProtocolType protocolType)
        {
            HasInternetAccess = hasInternetAccess;
            // The sequence is stored as passed. The callers in this document pass arrays, so
            // enumerating it later does not query the platform again.
            ConnectionProfiles = connectionProfiles;
            ProtocolType = protocolType;
        }

        public bool HasInternetAccess { get; }
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }

        public ProtocolType ProtocolType { get; }
    }
}
