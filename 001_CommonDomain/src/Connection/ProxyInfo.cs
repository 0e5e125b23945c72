/*
 * Immutable description of one proxy: IPv4 and IPv6 addresses, name, host name, whether it is the
 * default, and its environments. Every value is stored as given with no checks, so nulls pass
 * through unchanged.
 */
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    public sealed class ProxyInfo : IProxyInfo
    {
        public ProxyInfo(string ipAddress, string ipV6Address, string name, string hostName, bool isDefault, IReadOnlyList<ProxyEnvironment> environments)
        {
            IpAddress = ipAddress;
            IpV6Address = ipV6Address;
            Name = name;
            HostName = hostName;
            IsDefault = isDefault;
            Environments = environments;
        }

        public string IpAddress { get; }
        public string IpV6Address { get; }
        public string Name { get; }
        public string HostName { get; }
        public bool IsDefault { get; }
        public IReadOnlyList<ProxyEnvironment> Environments { get; }
    }
}
