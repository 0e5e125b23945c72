using Common.Connection.Handlers;
using Common.Connection.Handlers.Outbound.Handshake;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Gives the handlers that turn messages into frames and back, for the CId link's message types.
    /// </summary>
    public interface IConnectionPipelineHandlerFactory
    {
        /// <summary>
        /// With <paramref name="failOnUnknownPayloadType"/>, a message of unknown code ends the link;
        /// without, it is handed on in its envelope.
        /// </summary>
        IInboundHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory, bool failOnUnknownPayloadType);

        IOutboundHandler CreateProtoMessageToBytesHandler();

        IInboundHandler CreateUpgradeToProtobufHandshakeHandler(IUProxyHubV1UpgradeToProtobufHandshakeGenerator handshakeGenerator, LoggerFactory loggerFactory);
    }
}
