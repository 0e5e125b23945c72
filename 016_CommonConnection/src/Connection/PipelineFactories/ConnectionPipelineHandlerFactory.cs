/*
 * Builds single handlers for callers that assemble their own pipelines. Each call returns a new
 * handler, with a logger from the given factory where the handler takes one. Every bytes-to-proto
 * handler made here shares the one injected mapper, so all of them know the same message types.
 */
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Handlers.Outbound.Handshake;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineFactories
{
    [Export(InstanceKind.Singleton, typeof(IConnectionPipelineHandlerFactory))]
    public sealed class ConnectionPipelineHandlerFactory : IConnectionPipelineHandlerFactory
    {
        private readonly IProtoMessageMapper _protoMessageMapper;

        public ConnectionPipelineHandlerFactory(IProtoMessageMapper protoMessageMapper)
        {
            _protoMessageMapper = protoMessageMapper;
        }

        public IInboundHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory, bool failOnUnknownPayloadType)
        {
            // failOnUnknownPayloadType is passed through unchanged; what an unknown code does is
            // up to the handler.
            return new BytesToProtoOrProtoMessageHandler(_protoMessageMapper, loggerFactory.GetLogger<BytesToProtoOrProtoMessageHandler>(), failOnUnknownPayloadType);
        }

        /// <summary>
        /// Unlike the other two, this handler gets neither a logger nor the mapper.
        /// </summary>
        public IOutboundHandler CreateProtoMessageToBytesHandler()
        {
            return new ProtoMessageToBytesHandler();
        }

        public IInboundHandler CreateUpgradeToProtobufHandshakeHandler(IUProxyHubV1UpgradeToProtobufHandshakeGenerator handshakeGenerator, LoggerFactory loggerFactory)
        {
            return new UpgradeToProtobufHandshakeHandler(handshakeGenerator, loggerFactory.GetLogger<UpgradeToProtobufHandshakeHandler>());
        }
    }
}
