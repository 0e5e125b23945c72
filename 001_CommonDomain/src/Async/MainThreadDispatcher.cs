using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Async
{
    /// <summary>
    /// Runs queued actions on <see cref="MainThread"/>, in the order they were queued.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainThreadDispatcher))]
    public sealed class MainThreadDispatcher : SerialDispatcher
    {
        public MainThreadDispatcher()
            : base(MainThread.TaskFactory.Scheduler)
        {
        }
    }
}
