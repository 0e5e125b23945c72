using System;
using Common.Domain.Connection;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The proxy list the app connects through when the host sets the proxy's address: one proxy,
    /// in both environments. It stands for <see cref="Mobile.miriNex.ProxyListsBuildConfiguration"/>,
    /// whose fixed addresses the app never dials here.
    /// </summary>
    public sealed class LocalProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        public LocalProxyListsBuildConfiguration(string address)
        {
            BrokerProxies = Array.Empty<BrokerProxyConfiguration>();
            NewBPAConfiguration = new ProxyConfiguration(DateTime.UtcNow, new[]
            {
                new ProxyInfo(address, null, "Local", null, true, new[] { new ProxyEnvironment("live", "live"), new ProxyEnvironment("demo", "demo") })
            });
        }

        [Obsolete]
        public BrokerProxyConfiguration[] BrokerProxies { get; }

        public IProxyConfiguration NewBPAConfiguration { get; }
    }
}
