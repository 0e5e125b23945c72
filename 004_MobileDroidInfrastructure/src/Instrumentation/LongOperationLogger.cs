/*
 * Times a synchronous action and reports two kinds of problem. A timer set to maxWaitingTime runs
 * a check that can report a hang, and a finished run longer than thresholdForReport is reported as
 * very long. Both reports need the app in the foreground and no severe memory-trim event in the
 * last ten minutes. The time of the last Deactivated event keeps the hang check from counting time
 * spent in the background.
 */
using System;
using Common.Domain.Time;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
    public class LongOperationLogger : ILongOperationLogger, IDisposable
    {
        #region Constants

        private static readonly TimeSpan _trimMemoryEventThreshold = 10.Minutes();

        #endregion

        #region Fields

        private readonly IErrorReporter _errorReporter;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly ILocalTimeService _localTimeService;
        private readonly IStopwatchFactory _stopwatchFactory;
        private readonly ITimerFactory _timerFactory;
        private readonly ITrimMemoryStatusService _trimMemoryStatusService;

        #endregion

        #region Properties

        /// <summary>
        /// True while the last severe trim event is less than ten minutes old. Example: for an
        /// event at 12:00 UTC, a check at 12:09 gives true and one at 12:10 gives false, since the
        /// comparison is strict. With no event recorded, it is false.
        /// </summary>
        private bool HadRecentCriticalTrimMemoryEvent
        {
            get
            {
                var lastCriticalEventDateTime = _trimMemoryStatusService.TryGetLastTimeOfCriticalEvent();

                if (lastCriticalEventDateTime != null)
                {
                    return _localTimeService.LocalUtcNow < lastCriticalEventDateTime + _trimMemoryEventThreshold;
                }

                return false;
            }
        }

        #endregion

        #region FullConstructor

        public LongOperationLogger(
            ITimerFactory timerFactory,
            IErrorReporter errorReporter,
            IStopwatchFactory stopwatchFactory,
            IForegroundApplicationState foregroundApplicationState,
            ILocalTimeService localTimeService,
            ITrimMemoryStatusService trimMemoryStatusService)
        {
            _timerFactory = timerFactory;
            _errorReporter = errorReporter;
            _stopwatchFactory = stopwatchFactory;
            _foregroundApplicationState = foregroundApplicationState;
            _localTimeService = localTimeService;
            _trimMemoryStatusService = trimMemoryStatusService;

            _foregroundApplicationState.Deactivated += OnEnterBackground;
        }

        #endregion

        #region Fields

        /// <summary>
        /// UTC time of the last Deactivated event; MinValue until the app has gone to the
        /// background once, so before that any start time passes the background check.
        /// </summary>
        private DateTime _lastTimeAppWasInBackground = DateTime.MinValue;

        #endregion

        #region Interface Implementations

        #region ILongOperationLogger

        public void Log(string operationName, Action action, TimeSpan thresholdForReport, TimeSpan maxWaitingTime)
        {
            var stopwatch = _stopwatchFactory.Create();

            stopwatch.Start();

            _errorReporter.Info($"{operationName} started");
            
            // checked makes a waiting time above int.MaxValue milliseconds (about 24.8 days) throw
            // OverflowException, after the start has been logged and before the action runs.
            var maxWaitingMilliseconds = checked((int)maxWaitingTime.TotalMilliseconds);
            // The timer lives only for the using block and is disposed when the action returns or
            // throws. An exception from the action skips the completion log and the long-operation
            // check.
            using (_timerFactory.CreateThreadingTimer(() => OnTimeoutInThreadPool(operationName, stopwatch), maxWaitingMilliseconds))
            {
                action();
            }

            var elapsed = stopwatch.Elapsed;

            _errorReporter.Info($"{operationName} done in {elapsed.TotalMilliseconds} ms");

            // Example: with a 1 s threshold and 1.2 s elapsed, an app in the foreground with no
            // recent trim event gets one error report; the same run in the background reports
            // nothing.
            if (_foregroundApplicationState.IsActive && elapsed >= thresholdForReport)
            {
                if (!HadRecentCriticalTrimMemoryEvent)
                {
                    _errorReporter.Error("Very long operation detected");
                }
            }
        }

        #endregion

        #endregion

        #region Private methods

        private void OnEnterBackground()
        {
            _lastTimeAppWasInBackground = _localTimeService.LocalUtcNow;
        }
        
        private void OnTimeoutInThreadPool(string operationName, IStopwatch stopwatch)
        {
            if (HadRecentCriticalTrimMemoryEvent)
            {
                //  Iff requested operation took more than 1 second,
                //  and the application has just started running CRITICAL TRIM MEMORY operations (within some period of time)
                //  THEN, most probably, this extended operation time is NOT HANG but the direct result of these Operations.
                //  Distinguish typical application HANG operation as HANG happining NOT within this period (for example after the user gets back to the application)

                return;
            }

            //  If time between HANG operation start() and timeout() is very close it probably means,
            //  that applications was in the background, so this can't be called a HANG operation
            if (_foregroundApplicationState.IsActive && _localTimeService.LocalUtcNow - stopwatch.Elapsed >= _lastTimeAppWasInBackground)
            {
                // Reached only when the estimated start, now minus elapsed, is not earlier than
                // the last background entry. Example: now 12:00:05 with 3 s elapsed gives a start
                // of 12:00:02. A background entry at 12:00:03 suppresses the report; one at
                // 12:00:01 lets it through.
                LogError(operationName, stopwatch);
            }
        }

        private void LogError(string operationName, IStopwatch stopwatch)
        {
            var millisecondsElapsed = stopwatch.Elapsed.TotalMilliseconds;

            _errorReporter.Info($"{operationName} is hanged for {millisecondsElapsed} ms");
            _errorReporter.Error("Hanged operation detected");
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= OnEnterBackground;
        }

        #endregion
    }
}
