using System.Threading.Tasks;

namespace Core.Framework.Extension.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without being awaited; a fault is observed so it is not rethrown.
        /// </summary>
        public static void IgnoreResult(this Task task)
        {
            task.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
