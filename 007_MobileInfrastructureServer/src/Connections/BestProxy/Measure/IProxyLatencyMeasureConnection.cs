/*
 * Declares a disposable connection that connects first and then times latency measurements.
 */
using System;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure
{
    public interface IProxyLatencyMeasureConnection : IDisposable
    {
        void Connect();
        TimeSpan MeasureLatency();
    }
}
