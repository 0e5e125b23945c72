using System;
using System.Collections.Generic;

namespace Common.Domain.Connection
{
    /// <summary>
    /// A proxy list and the time it was made.
    /// </summary>
    public interface IProxyConfiguration
    {
        DateTime Timestamp { get; }

        IReadOnlyList<IProxyInfo> Proxies { get; }
    }
}
