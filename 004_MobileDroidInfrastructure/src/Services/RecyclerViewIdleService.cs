/*
 * Defers work until a recycler view has stopped scrolling. Each scroll event marks the service as
 * recently scrolled and restarts a one-shot timer. When the timer ticks with no further scroll,
 * the state turns idle and queued operations are dispatched at idle priority on the UI thread, one
 * per dispatch, with each dispatch scheduling the next. A scroll in the meantime stops the drain
 * until the next tick restarts it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Services
{
    public class RecyclerViewIdleService : MemoryTrackingObject, IRecyclerViewIdleService, IRecyclerEventsListener
    {
        public const int IdleTimeoutMilliseconds = 200;

        private readonly IPrivateCancellationToken _cancellationToken = new PrivateCancellationToken();
        private readonly Queue<IdleOperation> _operationQueue = new Queue<IdleOperation>();
        private readonly IRecyclerViewEvents _recyclerViewEvents;
        private readonly ISystemTimer _timer;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private RecyclerViewIdleServiceState _state;

        public RecyclerViewIdleService(
            IRecyclerViewEvents recyclerViewEvents,
            ISystemTimersFactory timerFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            ThreadAssert.IsUI();

            _recyclerViewEvents = recyclerViewEvents;
            _uiThreadDispatcher = uiThreadDispatcher;

            _recyclerViewEvents.Event.AddListener(this, immediateWeakConnection: true);
            // Both times are infinite, so the timer does not tick until the first scroll starts
            // it.
            _timer = timerFactory.Create(OnThreadingTimerTick, Timeout.Infinite, Timeout.Infinite);
        }

        public void OnScrollChanged()
        {
            // Example: scrolls at 0 ms and 150 ms each restart the 200 ms timer, so if nothing
            // else scrolls the tick comes at about 350 ms.
            _state = RecyclerViewIdleServiceState.ScrolledRecently;
            StopTimer();
            StartTimer();
        }

        public void ExecuteWhenIdle(Action action, string operationLabel, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsUI();

            _operationQueue.Enqueue(new IdleOperation(action, operationLabel, cancellationToken));
            // While the view has scrolled recently nothing is scheduled here; the next timer tick
            // drains the queue instead.
            if (_state == RecyclerViewIdleServiceState.Idle)
            {
                ScheduleNextOperation();
            }
        }

        private void OnThreadingTimerTick()
        {
            StopTimer();
            _state = RecyclerViewIdleServiceState.Idle;
            ScheduleNextOperation();
        }

        private void ScheduleNextOperation()
        {
            _uiThreadDispatcher.ExecuteAsync(ExecuteNextOperation, DispatcherPriority.Idle, _cancellationToken.PublicToken);
        }

        private void ExecuteNextOperation()
        {
            // Returning here ends the chain, and items stay queued for the next tick or enqueue.
            if (_operationQueue.Count == 0 || _state == RecyclerViewIdleServiceState.ScrolledRecently)
            {
                return;
            }

            var item = _operationQueue.Dequeue();

            // Canceled items are still dequeued, so they are dropped rather than retried.
            if (!item.CancellationToken.IsCanceled)
            {
                using (TestToolsPerformanceLog.Measure(nameof(RecyclerViewIdleService) + " " + item.Label))
                {
                    item.Action();
                }
            }

            ScheduleNextOperation();
        }

        private void StartTimer()
        {
            _timer.Change(IdleTimeoutMilliseconds, Timeout.Infinite);
        }

        private void StopTimer()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            _recyclerViewEvents.Event.RemoveListener(this);
            // Cancels the token given to every dispatch that ScheduleNextOperation makes.
            _cancellationToken.Cancel();
            StopTimer();
        }
    }
}
