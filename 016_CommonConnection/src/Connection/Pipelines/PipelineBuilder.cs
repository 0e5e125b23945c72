/*
 * Gathers handlers for a Pipeline through chained calls and hands them over as arrays on Build.
 */
using System.Collections.Generic;
using Common.Connection.Handlers;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Collects the handlers of each direction in the order they are added.
    /// </summary>
    public sealed class PipelineBuilder
    {
        private readonly List<IInboundHandler> _inboundHandlers = new List<IInboundHandler>();
        private readonly List<IOutboundHandler> _outboundHandlers = new List<IOutboundHandler>();

        /// <summary>
        /// Private, so a builder comes only from Create.
        /// </summary>
        private PipelineBuilder()
        {
        }

        public static PipelineBuilder Create()
        {
            return new PipelineBuilder();
        }

        public PipelineBuilder AddOutboundStreamHandler(IOutboundHandler handler)
        {
            _outboundHandlers.Add(handler);
            return this;
        }

        public PipelineBuilder AddInboundStreamHandler(IInboundHandler handler)
        {
            _inboundHandlers.Add(handler);
            return this;
        }

        public Pipeline Build(ILogger logger)
        {
            // ToArray copies the lists, so handlers added after Build don't reach the built
            // pipeline. Building twice gives two pipelines that share the same handler objects.
            return new Pipeline(_outboundHandlers.ToArray(), _inboundHandlers.ToArray(), logger);
        }
    }
}
