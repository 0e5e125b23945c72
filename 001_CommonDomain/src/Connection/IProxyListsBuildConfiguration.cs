using System;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The proxy lists that ship with a build.
    /// </summary>
    public interface IProxyListsBuildConfiguration
    {
        [Obsolete]
        BrokerProxyConfiguration[] BrokerProxies { get; }

        IProxyConfiguration NewBPAConfiguration { get; }
    }
}
