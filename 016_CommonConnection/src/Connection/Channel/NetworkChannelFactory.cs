/*
 * Creates the channel for a pipeline. It is always a TCP channel that reports its inbound messages
 * into that same pipeline, with a logger drawn from the given logger factory.
 */
using Common.Connection.Connection.Pipelines;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel
{
    [Export(InstanceKind.Singleton, typeof(INetworkChannelFactory))]
    public sealed class NetworkChannelFactory : INetworkChannelFactory
    {
        public INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory)
        {
            return new TcpNetworkChannel(pipeline, loggerFactory.GetLogger<TcpNetworkChannel>());
        }
    }
}
