using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// Times the steps of the app's start: each measure logs how long its block took.
    /// </summary>
    public sealed class StartupPerformanceService
    {
        public static readonly StartupPerformanceService Instance = new StartupPerformanceService();

        private StartupPerformanceService()
        {
        }

        /// <summary>
        /// Starts timing; disposing the result logs the time taken under the given name.
        /// </summary>
        public IDisposable Measure(string name)
        {
            return TimeLog.Start(this, name);
        }
    }
}
