/*
 * Immutable snapshot of a proxy list and its timestamp; the list reference is stored as passed,
 * without copying.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    public sealed class ProxyConfiguration : IProxyConfiguration
    {
        public ProxyConfiguration(DateTime timestamp, IReadOnlyList<IProxyInfo> proxies)
        {
            Timestamp = timestamp;
            Proxies = proxies;
        }

        public DateTime Timestamp { get; }

        public IReadOnlyList<IProxyInfo> Proxies { get; }
    }
}
