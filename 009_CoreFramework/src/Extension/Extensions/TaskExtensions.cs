using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Tasks;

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

        /// <summary>
        /// Gives null in place of a cancellation, so a caller checks one outcome for both a
        /// cancelled request and one that found nothing. Other faults are rethrown.
        /// </summary>
        public static async Task<T> HandleCancellationForNullable<T>(this Task<T> task) where T : class
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }
    
        /// <summary>
        /// Gives null in place of a cancellation of an operation that gives a result, so a caller
        /// tells a cancelled operation (null) from a failed one (a failed result).
        /// </summary>
        public static Task<Result<T>> HandleCancellation<T>(this Task<Result<T>> task)
        {
            return task.HandleCancellationForNullable();
        }
    }
}
