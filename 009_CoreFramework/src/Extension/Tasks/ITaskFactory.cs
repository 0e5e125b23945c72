using System;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    /// <summary>
    /// Starts work on a given scheduler.
    /// </summary>
    public interface ITaskFactory
    {
        Task StartNew(Action action, TaskScheduler scheduler);
    }
}
