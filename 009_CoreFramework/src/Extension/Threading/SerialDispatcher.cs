using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Plain dispatcher for both thread kinds: queued actions run one at a time, in the order they
    /// were queued, off the caller's thread. It is the app's UI-thread dispatcher until a platform
    /// dispatcher takes its place; the main thread has its own (Common.Domain.Async.MainThreadDispatcher),
    /// which queues on the main thread's scheduler.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUIThreadDispatcher))]
    public class SerialDispatcher : IMainThreadDispatcher, IUIThreadDispatcher
    {
        private readonly TaskFactory _taskFactory;

        public SerialDispatcher()
            : this(new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler)
        {
        }

        /// <param name="scheduler">Runs the queued actions one at a time, in order.</param>
        protected SerialDispatcher(TaskScheduler scheduler)
        {
            _taskFactory = new TaskFactory(scheduler);
        }

        public Task ExecuteAsync(Action action, CancellationToken cancellationToken = default)
        {
            return _taskFactory.StartNew(action, cancellationToken);
        }

        /// <summary>
        /// Every priority joins the one queue, so the action runs after the work already queued.
        /// </summary>
        public Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken = default)
        {
            return ExecuteAsync(action, cancellationToken);
        }
    }
}
