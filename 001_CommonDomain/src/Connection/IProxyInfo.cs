using System.Collections.Generic;

namespace Common.Domain.Connection
{
    /// <summary>
    /// One proxy: where it is, and the environments (live or demo) it serves.
    /// </summary>
    public interface IProxyInfo
    {
        string IpAddress { get; }
        string IpV6Address { get; }
        string Name { get; }
        string HostName { get; }
        bool IsDefault { get; }
        IReadOnlyList<ProxyEnvironment> Environments { get; }
    }
}
