/*
 * Supplies a fixed, compiled-in proxy list through IProxyListsBuildConfiguration. The constructor
 * builds everything once: an empty legacy broker proxy array and a ProxyConfiguration holding a
 * timestamp plus the proxy entries. Each entry is tagged with either a live or a demo environment.
 * Both properties are get-only, so they can't be reassigned after construction.
 */
using System;
using Common.Domain.Connection;

namespace Mobile.miriNex
{
    public sealed class ProxyListsBuildConfiguration : IProxyListsBuildConfiguration
    {
        /// <summary>
        /// A shared instance created at type initialization. The constructor is still public, so
        /// other code can create separate instances, each building its own arrays.
        /// </summary>
        public static readonly IProxyListsBuildConfiguration Instance = new ProxyListsBuildConfiguration();

        public ProxyListsBuildConfiguration()
        {
            // Empty rather than null, so code that enumerates the obsolete property gets no items
            // instead of a NullReferenceException.
            BrokerProxies = Array.Empty<BrokerProxyConfiguration>();

            // The DateTime is built from a raw tick count, which gives it
            // DateTimeKind.Unspecified. There are 21 ProxyInfo entries, 11 tagged live and 10
            // tagged demo. Each one passes null as its second argument and false as its fifth,
            // with one ProxyEnvironment whose two strings are identical. Live and demo entries are
            // interleaved rather than grouped, so code that wants one environment has to filter by
            // it.
            NewBPAConfiguration = new ProxyConfiguration(new DateTime(638071523995890000), new[] { new ProxyInfo("203.0.113.1", null , "Frankfurt-1", "t1.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.2", null , "Amsterdam-9", "h19.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.3", null , "Amsterdam-2", "h59.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.4", null , "Amsterdam-4", "h9.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.5", null , "Frankfurt-3", "h31.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.6", null , "Frankfurt-2", "t2.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.7", null , "London-12", "h1.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.8", null , "London-7", "h45.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.9", null , "Amsterdam-1", "h58.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.10", null , "Cologne-3", "h28.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.11", null , "Lille-1", "h23.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.12", null , "London-5", "h35.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.13", null , "London-9", "h51.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.14", null , "London-8", "h50.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.15", null , "Warsaw-3", "h20.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("", null , "Beijing-1", "accel-1.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.16", null , "Moscow-1", "h38.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("203.0.113.17", null , "London-6", "h6.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.18", null , "Dallas-2", "h69.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }), new ProxyInfo("203.0.113.19", null , "NewYork-1", "h43.proxy.example", false, new[] { new ProxyEnvironment("demo", "demo") }), new ProxyInfo("", null , "Beijing-2", "accel-2.proxy.example", false, new[] { new ProxyEnvironment("live", "live") }) });
        }

        /// <summary>
        /// The Obsolete attribute makes the compiler warn at every use. The property always returns
        /// the empty array set in the constructor.
        /// </summary>
        [Obsolete]
        public BrokerProxyConfiguration[] BrokerProxies { get; }
        
        /// <summary>
        /// Returns the same configuration object, built in the constructor, on every read.
        /// </summary>
        public IProxyConfiguration NewBPAConfiguration { get; }
    }
}
