/*
 * Wraps an action so it can be run later and observed through a Task. Cancellation is checked only
 * before the action starts. Success completes the Task; a failure is logged, passed to a virtual
 * hook and stored as the Task's exception. Derived classes can replace the logging and add their
 * own failure handling.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Callbacks
{
    public class CancelableActionWithTask : ICancelableActionWithTask
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CancelableActionWithTask));

        #region Fields

        private readonly Action _action;
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// The Try setters keep the first outcome, so a later Invoke cannot change a Task that has
        /// already completed.
        /// </summary>
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        #endregion

        public CancelableActionWithTask(Action action, CancellationToken cancellationToken)
        {
            _action = action;
            _cancellationToken = cancellationToken;
        }

        public Task Task => _taskCompletionSource.Task;

        /// <summary>
        /// Runs the action once. An exception is logged, handed to <see cref="OnException"/> and
        /// then put into <see cref="Task"/> instead of being thrown to the caller.
        /// </summary>
        public void Invoke()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                // Passing the token gives awaiters a cancellation exception that carries this
                // token; the action never runs in this case.
                _taskCompletionSource.TrySetCanceled(_cancellationToken);
                return;
            }

            try
            {
                _action();
                _taskCompletionSource.TrySetResult(null);
            }
            catch (Exception exception)
            {
                LogException(exception);
                // The hook runs before the Task faults, so code awaiting Task resumes only after
                // the hook has finished.
                OnException();
                _taskCompletionSource.TrySetException(exception);
            }
        }

        protected virtual void OnException()
        {
        }

        protected virtual void LogException(Exception exception)
        {
            _logger.Error($"Callback failed: {exception}");
        }
    }
}
