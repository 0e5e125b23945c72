using Common.Connection.Connection.Pipelines;
using Common.Connection.Handlers;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Builds the pipelines of one kind of link.
    /// </summary>
    public interface IPipelineFactory
    {
        /// <summary>
        /// Gives a new pipeline, with its own network channel, that ends in
        /// <paramref name="finalHandler"/>; its loggers come from <paramref name="loggerFactory"/>.
        /// </summary>
        IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory);
    }
}
