using Common.Domain.Connection;

namespace Common.Connection.Connection
{
    /// <summary>
    /// Where a connection is opened: a host name or address, and a port.
    /// </summary>
    public readonly struct ConnectionEndPoint
    {
        public ConnectionEndPoint(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }

        public int Port { get; }

        /// <summary>
        /// The proxy's address, or its host name when it has no address.
        /// </summary>
        public static ConnectionEndPoint FromProxy(IProxyInfo proxyInfo, int port)
        {
            return new ConnectionEndPoint(string.IsNullOrEmpty(proxyInfo.IpAddress) ? proxyInfo.HostName : proxyInfo.IpAddress, port);
        }

        public override string ToString()
        {
            return $"{Host}:{Port}";
        }
    }
}
