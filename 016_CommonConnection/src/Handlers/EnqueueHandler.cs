using System;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Handlers
{
    /// <summary>
    /// Hands each message on in a queue of its own: one at a time, in order, on the scheduler
    /// given. Put first in both chains, it runs all of a pipeline's handlers on that one queue, so
    /// that they need no locks, and frees the caller at once.
    /// </summary>
    public sealed class EnqueueHandler : IInboundHandler, IOutboundHandler
    {
        private readonly ILogger _logger;
        private readonly TaskFactory _taskFactory;

        public EnqueueHandler(TaskScheduler taskScheduler, ILogger logger)
        {
            _taskFactory = new TaskFactory(new ConcurrentExclusiveSchedulerPair(taskScheduler).ExclusiveScheduler);
            _logger = logger;
        }

        public void HandleInbound(IInboundPipelineMessage message, IPipeline pipeline, Action<IInboundPipelineMessage> next)
        {
            Enqueue(message, () => next(message));
        }

        public void HandleOutbound(IOutboundPipelineMessage message, IPipeline pipeline, Action<IOutboundPipelineMessage> next)
        {
            Enqueue(message, () => next(message));
        }

        private void Enqueue(object message, Action handOn)
        {
            _taskFactory.StartNew(() =>
            {
                try
                {
                    handOn();
                }
                catch (Exception exception)
                {
                    _logger.Error($"Handling {message.GetType().Name} failed: {exception}");
                }
            });
        }
    }
}
