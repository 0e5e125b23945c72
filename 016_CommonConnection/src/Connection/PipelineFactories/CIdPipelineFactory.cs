using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// The CId links in use: those through a proxy hub, version 1.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICIdPipelineFactory))]
    public sealed class CIdPipelineFactory : ICIdPipelineFactory
    {
        private readonly IUProxyCIdV1PipelineFactory _uProxyCIdV1PipelineFactory;

        public CIdPipelineFactory(IUProxyCIdV1PipelineFactory uProxyCIdV1PipelineFactory)
        {
            _uProxyCIdV1PipelineFactory = uProxyCIdV1PipelineFactory;
        }

        public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
        {
            return _uProxyCIdV1PipelineFactory.Create(finalHandler, loggerFactory);
        }
    }
}
