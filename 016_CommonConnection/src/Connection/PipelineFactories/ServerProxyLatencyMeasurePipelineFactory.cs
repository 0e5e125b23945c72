/*
 * Assembles a fresh pipeline on each Create. Its outbound side turns messages into bytes. Its
 * inbound side runs the handshake, decodes bytes and keeps reading, then hands messages to the
 * main thread before the caller's final handler. The factory is a singleton, so the mapper built
 * in its constructor and the injected services are shared by every pipeline it creates; only the
 * handlers are new per pipeline.
 */
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Handlers.Outbound.Handshake;
using Common.Connection.Protobuf;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;

namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// The proxy links to the trading server, upgraded to protobuf like the CId ones, with the
    /// server's message types and without message logs.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IServerProxyLatencyMeasurePipelineFactory))]
    public sealed class ServerProxyLatencyMeasurePipelineFactory : IServerProxyLatencyMeasurePipelineFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INetworkChannelFactory _networkChannelFactory;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundHandlerFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly IUProxyHubV1UpgradeToProtobufHandshakeGenerator _upgradeToProtobufHandshakeGenerator;

        public ServerProxyLatencyMeasurePipelineFactory(IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            ITaskSchedulersProvider taskSchedulersProvider,
            INetworkChannelFactory networkChannelFactory,
            IFactory<IReadLoopInboundHandler> readLoopInboundHandlerFactory,
            IUProxyHubV1UpgradeToProtobufHandshakeGenerator upgradeToProtobufHandshakeGenerator)
        {
            // Built once from the server and common modules, in that order. With the
            // ProtoMessageMapper in this document, a code found in both modules takes the server
            // module's type.
            _protoMessageMapper = protoMessageMapperFactory.Create(new ProtoMessageTypesProvider(new ServerMessagesMapModule(), new CommonMessagesMapModule()));
            _mainThreadDispatcher = mainThreadDispatcher;
            _taskSchedulersProvider = taskSchedulersProvider;
            _networkChannelFactory = networkChannelFactory;
            _readLoopInboundHandlerFactory = readLoopInboundHandlerFactory;
            _upgradeToProtobufHandshakeGenerator = upgradeToProtobufHandshakeGenerator;
        }

        public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
        {
            // One instance heads both streams, so outbound and inbound messages pass through the
            // same handler and the thread-pool scheduler.
            var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());

            // Handlers run in the order added. Outbound messages go from enqueue to bytes. Inbound
            // ones go from enqueue through handshake, decoding and the read loop to the main
            // thread, and then to the final handler. The false passed to the bytes handler is its
            // failOnUnknownPayloadType flag.
            var pipeline = PipelineBuilder.Create()
                .AddOutboundStreamHandler(enqueueHandler)
                .AddOutboundStreamHandler(new ProtoToProtoMessageHandler(_protoMessageMapper, loggerFactory.GetLogger<ProtoToProtoMessageHandler>()))
                .AddOutboundStreamHandler(new ProtoMessageToBytesHandler())
                .AddInboundStreamHandler(enqueueHandler)
                .AddInboundStreamHandler(new UpgradeToProtobufHandshakeHandler(_upgradeToProtobufHandshakeGenerator, loggerFactory.GetLogger<UpgradeToProtobufHandshakeHandler>()))
                .AddInboundStreamHandler(new BytesToProtoOrProtoMessageHandler(_protoMessageMapper, loggerFactory.GetLogger<BytesToProtoOrProtoMessageHandler>(), false))
                .AddInboundStreamHandler(_readLoopInboundHandlerFactory.Create())
                .AddInboundStreamHandler(new DispatchToMainThreadHandler(_mainThreadDispatcher))
                .AddInboundStreamHandler(finalHandler)
                .Build(loggerFactory.GetLogger<Pipeline>());
            // The channel needs the pipeline it reports into, so it is created and set only after
            // Build; until this line the pipeline has no channel.
            pipeline.SetNetworkChannel(_networkChannelFactory.Create(pipeline, loggerFactory));

            return pipeline;
        }
    }
}
