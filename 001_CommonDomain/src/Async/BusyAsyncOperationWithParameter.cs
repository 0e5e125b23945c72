/*
 * Wraps an async operation so that only one run is in flight at a time, and drops any start made
 * while a run is busy.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    /// <summary>
    /// Starts are made on one thread; the operation's own continuations may run elsewhere.
    /// </summary>
    public sealed class BusyAsyncOperationWithParameter<T> : IBusyAsyncOperationWithParameter<T>
    {
        private readonly Func<T, Task> _operation;
        private bool _isBusy;

        public BusyAsyncOperationWithParameter(Func<T, Task> operation)
        {
            _operation = operation;
        }

        public async Task TryStartAsync(T parameter)
        {
            // A call made while busy returns a completed task at once, and its parameter is
            // discarded rather than queued.
            if (_isBusy)
            {
                return;
            }

            _isBusy = true;
            try
            {
                await _operation(parameter);
            }
            finally
            {
                // The flag is cleared in finally, so a failed run does not stay busy; the
                // exception still reaches the caller.
                _isBusy = false;
            }
        }
    }
}
