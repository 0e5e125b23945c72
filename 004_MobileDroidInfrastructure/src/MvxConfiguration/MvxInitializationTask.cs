/*
 * Wraps a TaskCompletionSource so callers can await initialization and mark it finished once.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{
    public class MvxInitializationTask : IMvxInitializationTask
    {
        private readonly TaskCompletionSource<object> _taskCompletionSource;

        public MvxInitializationTask()
        {
            _taskCompletionSource = new TaskCompletionSource<object>();
        }

        public Task Instance => _taskCompletionSource.Task;

        /// <summary>
        /// TrySetResult completes the task with a null result on the first call, and later calls do
        /// nothing instead of throwing.
        /// </summary>
        public void TrySetCompleted()
        {
            _taskCompletionSource.TrySetResult(null);
        }
    }
}
