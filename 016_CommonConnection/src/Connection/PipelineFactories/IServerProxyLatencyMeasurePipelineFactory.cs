namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Builds the pipelines that time pings to the trading server's proxies.
    /// </summary>
    public interface IServerProxyLatencyMeasurePipelineFactory : IPipelineFactory
    {
    }
}
