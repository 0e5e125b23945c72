/*
 * Runs each keyed operation at idle priority on the UI thread and skips keys whose operation has
 * already completed. The done set is only read and written inside the dispatched lambda, so every
 * access happens on that thread.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationScheduler : IOneTimeOperationScheduler
    {
        private readonly HashSet<string> _doneOperations = new HashSet<string>();
        private readonly string _labelForLogs;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public OneTimeOperationScheduler(string labelForLogs, IUIThreadDispatcher uiThreadDispatcher)
        {
            _labelForLogs = labelForLogs;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
        {
            _uiThreadDispatcher.ExecuteAsync(
                () =>
                {
                    // The key is checked when the dispatch runs, not when it is enqueued. Two
                    // enqueues of the same key before either runs are both dispatched, and the
                    // second one returns here.
                    if (_doneOperations.Contains(operationKey))
                    {
                        return;
                    }

                    using (TestToolsPerformanceLog.Measure(_labelForLogs + " " + operationKey))
                    {
                        operation();
                    }

                    // The key is added only after the operation returns, so an operation that
                    // throws is not marked done and runs again on a later enqueue.
                    _doneOperations.Add(operationKey);
                },
                DispatcherPriority.Idle,
                cancellationToken);
        }
    }
}
