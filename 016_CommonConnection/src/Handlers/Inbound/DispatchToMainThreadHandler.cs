/*
 * Moves the rest of the inbound chain onto the main thread: next runs inside a dispatched call,
 * and this handler does not wait for it.
 */
using System;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Connection.Handlers.Inbound
{
    /// <summary>
    /// Hands each message on from the main thread, where the connections run.
    /// </summary>
    public sealed class DispatchToMainThreadHandler : IInboundHandler
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public DispatchToMainThreadHandler(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            // HandleInbound returns before later handlers run. Handlers placed before this one see
            // the chain end here.
            _mainThreadDispatcher.ExecuteAsync(() => next(message)).IgnoreResult();
        }
    }
}
