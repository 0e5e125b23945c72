/*
 * Turns a published proxy list's JSON into a proxy configuration: Parse reads the root's timestamp
 * and maps each element of its proxies array through ToProxyInfo, which reads each string field
 * through GetString.
 */
using System.Linq;
using System.Text.Json;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
    /// <summary>
    /// Reads the list's JSON: a <c>timestamp</c> and <c>proxies</c>, each with <c>ipAddress</c>,
    /// <c>ipV6Address</c>, <c>name</c>, <c>hostName</c>, <c>isDefault</c> and <c>environments</c>
    /// (each an <c>id</c> and a <c>name</c>). A proxy's missing field reads as null or false.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProxyCloudConfigurationParser))]
    public sealed class ProxyCloudConfigurationParser : IProxyCloudConfigurationParser
    {
        public IProxyConfiguration Parse(string json)
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            // ToArray runs the mapping now, while the document is still open; a lazy sequence
            // would read the elements after the using disposes it.
            var proxies = root.GetProperty("proxies").EnumerateArray().Select(ToProxyInfo).ToArray();
            return new ProxyConfiguration(root.GetProperty("timestamp").GetDateTime(), proxies);
        }

        private static IProxyInfo ToProxyInfo(JsonElement proxy)
        {
            // A proxy without environments gets an empty array rather than null.
            var environments = proxy.TryGetProperty("environments", out var list)
                ? list.EnumerateArray().Select(e => new ProxyEnvironment(GetString(e, "id"), GetString(e, "name"))).ToArray()
                : new ProxyEnvironment[0];
            // A present isDefault that is not true or false makes GetBoolean throw.
            var isDefault = proxy.TryGetProperty("isDefault", out var value) && value.GetBoolean();
            return new ProxyInfo(GetString(proxy, "ipAddress"), GetString(proxy, "ipV6Address"), GetString(proxy, "name"), GetString(proxy, "hostName"), isDefault, environments);
        }

        private static string GetString(JsonElement element, string name)
        {
            // A field that is present but not a string, such as "name": 5 or "name": null, also
            // reads as null.
            return element.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }
    }
}
