/*
 * Hands out TaskScheduler.Default, the thread-pool scheduler, to callers that need a scheduler
 * argument.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Tasks
{
    [Export(InstanceKind.Singleton, typeof(ITaskSchedulersProvider))]
    public sealed class TaskSchedulersProvider : ITaskSchedulersProvider
    {
        public TaskScheduler ThreadPool => TaskScheduler.Default;
    }
}
