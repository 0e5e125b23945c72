/*
 * Makes one pipeline manager per named connection, each over a pipeline from the CId proxy hub
 * factory.
 */
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Handlers.Inbound;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// The pipeline managers of the CId links; the links in use are those through a proxy hub,
    /// version 1.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPipelineManagerFactory<ICIdPipelineFactory, IPipelineManager>))]
    public sealed class CIdPipelineManagerFactory : IPipelineManagerFactory<ICIdPipelineFactory, IPipelineManager>
    {
        private readonly IFactory<IFinalInboundHandler> _finalInboundHandlerFactory;
        private readonly IUProxyCIdV1PipelineFactory _pipelineFactory;

        public CIdPipelineManagerFactory(IUProxyCIdV1PipelineFactory pipelineFactory, IFactory<IFinalInboundHandler> finalInboundHandlerFactory)
        {
            _pipelineFactory = pipelineFactory;
            _finalInboundHandlerFactory = finalInboundHandlerFactory;
        }

        public IPipelineManager Create(string connectionName)
        {
            // Each manager asks the factory for its own final handler, since the manager
            // subscribes its callbacks to that handler. The logger factory is the one
            // GetLoggerFactory returns for connectionName.
            return new PipelineManager(_pipelineFactory, _finalInboundHandlerFactory.Create(), LoggerFactory.GetLoggerFactory(connectionName));
        }
    }
}
