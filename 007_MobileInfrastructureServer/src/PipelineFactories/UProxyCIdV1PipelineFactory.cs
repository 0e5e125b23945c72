/*
 * Builds one protobuf pipeline per call for a CId connection through a UProxy hub, with separate
 * outbound and inbound chains of handlers and a network channel attached. The message mapper is
 * created once in the constructor and shared by every pipeline, while the other handlers are
 * created fresh in Create. Outbound messages pass through a queue onto the thread pool, then
 * logging, proto conversion and byte encoding. Inbound data passes the same queue, a protobuf
 * upgrade handshake, decoding, logging, a read loop and a hop to the main thread before it reaches
 * the caller's final handler.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Log;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Handlers.Outbound.Handshake;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Tasks;
using Common.Connection.Connection.Channel;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Connection;
using Common.Connection.Connection.Pipelines;

namespace Mobile.Infrastructure.Server.PipelineFactories
{
	[Export(InstanceKind.SingleInstance, typeof (IUProxyCIdV1PipelineFactory))]
	public sealed class UProxyCIdV1PipelineFactory : IUProxyCIdV1PipelineFactory
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly INetworkChannelFactory _networkChannelFactory;
		private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
		private readonly IProtoMessageMapper _protoMessageMapper;
		private readonly IProtoObjectLogger _protoObjectLogger;
		private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;
		private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundOutboundHandlerFactory;
		private readonly IUProxyHubV1UpgradeToProtobufHandshakeGenerator _upgradeToProtobufHandshakeGenerator;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;

		public UProxyCIdV1PipelineFactory(IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IProtoObjectLogger protoObjectLogger,
			ITaskSchedulersProvider taskSchedulersProvider,
			IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
			INetworkChannelFactory networkChannelFactory,
			IConnectionPipelineHandlerFactory pipelineHandlerFactory,
			IProtoMessageTypesProvider protoMessageTypesProvider,
			IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory,
			IUProxyHubV1UpgradeToProtobufHandshakeGenerator upgradeToProtobufHandshakeGenerator)
		{
			// Built once from protoMessageTypesProvider; this same mapper serves the sent-message
			// logger and the proto-to-proto handler of every pipeline.
			_protoMessageMapper = protoMessageMapperFactory.Create(protoMessageTypesProvider);
			_mainThreadDispatcher = mainThreadDispatcher;
			_protoObjectLogger = protoObjectLogger;
			_taskSchedulersProvider = taskSchedulersProvider;
			_protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
			_networkChannelFactory = networkChannelFactory;
			_pipelineHandlerFactory = pipelineHandlerFactory;
			_readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
			_upgradeToProtobufHandshakeGenerator = upgradeToProtobufHandshakeGenerator;
		}

		/// <summary>
		/// finalHandler ends the inbound chain, and loggerFactory supplies the loggers for this
		/// pipeline's handlers.
		/// </summary>
		public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
		{
			var sentProtoMessageLogHandler = new SentMessageLogHandler(_protoMessageMapper, loggerFactory, _protoObjectLogger);
			var protoToProtoMessageHandler = _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper, loggerFactory.GetLogger<ProtoToProtoMessageHandler>());

			// A single EnqueueHandler instance is added to both chains, so outbound and inbound
			// work share its thread-pool scheduler and its logger.
			var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());
			var bytesToProtoMessageHandler = _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory, false);
			var protoToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();

			var readLoopInboundHandler = _readLoopInboundOutboundHandlerFactory.Create();

			var pipelineBuilder = PipelineBuilder.Create();
			pipelineBuilder.AddOutboundStreamHandler(enqueueHandler)
				.AddOutboundStreamHandler(sentProtoMessageLogHandler)
				.AddOutboundStreamHandler(protoToProtoMessageHandler)
				.AddOutboundStreamHandler(protoToBytesHandler);

			// The dispatch handler is added just before finalHandler, so messages reach
			// finalHandler through the main-thread dispatcher.
			var dispatchToMainThreadHandler = new DispatchToMainThreadHandler(_mainThreadDispatcher);
			var upgradeToProtoBufHandshakeHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(_upgradeToProtobufHandshakeGenerator, loggerFactory);

			pipelineBuilder.AddInboundStreamHandler(enqueueHandler)
				.AddInboundStreamHandler(upgradeToProtoBufHandshakeHandler)
				.AddInboundStreamHandler(bytesToProtoMessageHandler)
				.AddInboundStreamHandler(new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger))
				.AddInboundStreamHandler(readLoopInboundHandler)
				.AddInboundStreamHandler(dispatchToMainThreadHandler)
				.AddInboundStreamHandler(finalHandler);

			// The pipeline and its channel refer to each other, so the pipeline is built first,
			// the channel is created from it, and then the channel is set back on the pipeline.
			var pipeline = pipelineBuilder.Build(loggerFactory.GetLogger<Pipeline>());
			var networkChannel = _networkChannelFactory.Create(pipeline, loggerFactory);
			pipeline.SetNetworkChannel(networkChannel);

			return pipeline;
		}
	}
}
