/*
 * Runs UI-thread actions only while both the foreground state and the main-activity state are
 * active. Otherwise it queues them and replays them in order after either state activates. Its
 * fields are used without locks, and ThreadAssert.IsUI checks that callers are on the UI thread.
 * Draining runs one action per dispatcher callback and re-checks the states before each one.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.Infrastructure.Services
{
    public class ForegroundStateSchedulerUIThreadService : IForegroundStateSchedulerUIThreadService
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly IMainActivityUIThreadApplicationState _mainActivityUIApplicationState;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Actions run first-in, first-out. The flag below prevents more than one drain chain from
        /// running at a time.
        /// </summary>
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _executingPendingActions;

        public ForegroundStateSchedulerUIThreadService(IForegroundUIThreadApplicationState foregroundUIThreadApplicationState,
                                                       IUIThreadDispatcher uiThreadDispatcher,
                                                       IMainActivityUIThreadApplicationState mainActivityUIApplicationState)
        {
            _foregroundUIThreadApplicationState = foregroundUIThreadApplicationState;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainActivityUIApplicationState = mainActivityUIApplicationState;

            _foregroundUIThreadApplicationState.Activated += OnAnyStateActivated;
            _mainActivityUIApplicationState.Activated += OnAnyStateActivated;
        }

        private bool IsOneOfApplicationStatesInactive => !_foregroundUIThreadApplicationState.IsActive || !_mainActivityUIApplicationState.IsActive;

        private bool IsMainActivityPaused => _mainActivityUIApplicationState.IsPaused;

        /// <summary>
        /// A non-empty queue forces scheduling even when both states are active, so a new action
        /// cannot overtake ones already waiting.
        /// </summary>
        private bool IsSchedulingRequired => IsOneOfApplicationStatesInactive || _queue.Count > 0;

        public void ExecuteOrSchedule(Action action)
        {
            ThreadAssert.IsUI();
            if (IsSchedulingRequired)
            {
                _queue.Enqueue(action);
                return;
            }

            action();
        }

        /// <summary>
        /// Activation of either state starts a drain. A second activation during a drain is
        /// ignored, because the running chain re-checks the states itself.
        /// </summary>
        private void OnAnyStateActivated()
        {
            ThreadAssert.IsUI();
            if (_executingPendingActions)
            {
                return;
            }

            _executingPendingActions = true;
            ScheduleNextActionToUIThreadDispatcher();
        }

        private void ScheduleNextActionToUIThreadDispatcher()
        {
            _uiThreadDispatcher.ExecuteAsync(TryToExecuteNextAction);
        }

        /// <summary>
        /// For example, with the queue holding A and B, the first callback runs A, the second runs
        /// B, and the third finds the queue empty and clears the flag. A paused main activity also
        /// stops the drain, although ExecuteOrSchedule does not check for pause.
        /// </summary>
        private void TryToExecuteNextAction()
        {
            if (IsOneOfApplicationStatesInactive || IsMainActivityPaused || _queue.Count == 0)
            {
                _executingPendingActions = false;
                return;
            }

            _queue.Dequeue()();

            ScheduleNextActionToUIThreadDispatcher();
        }

        public void Dispose()
        {
            _foregroundUIThreadApplicationState.Activated -= OnAnyStateActivated;
            _mainActivityUIApplicationState.Activated -= OnAnyStateActivated;
        }
    }
}
