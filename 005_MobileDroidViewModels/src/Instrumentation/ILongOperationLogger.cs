using System;

namespace Mobile.Droid.ViewModels.Instrumentation
{
    /// <summary>
    /// Runs an action and reports it when it is slow or hangs.
    /// </summary>
    public interface ILongOperationLogger
    {
        /// <param name="thresholdForReport">A run at least this long is reported as slow.</param>
        /// <param name="maxWaitingTime">A run still going after this long is reported as hung.</param>
        void Log(string operationName, Action action, TimeSpan thresholdForReport, TimeSpan maxWaitingTime);
    }
}
