/*
 * Starts each action on the scheduler the caller passes instead of TaskScheduler.Current.
 * DenyChildAttach keeps tasks started inside the action from attaching to the returned task. No
 * cancellation token is used.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Tasks
{
    [Export(InstanceKind.Singleton, typeof(ITaskFactory))]
    public sealed class TaskFactoryWrapper : ITaskFactory
    {
        public Task StartNew(Action action, TaskScheduler scheduler)
        {
            return Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.DenyChildAttach, scheduler);
        }
    }
}
