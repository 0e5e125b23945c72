using Common.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    /// <summary>
    /// Reads a proxy list published in the cloud.
    /// </summary>
    public interface IProxyCloudConfigurationParser
    {
        /// <summary>
        /// Throws <see cref="System.Text.Json.JsonException"/> for text that is no proxy list.
        /// </summary>
        IProxyConfiguration Parse(string json);
    }
}
