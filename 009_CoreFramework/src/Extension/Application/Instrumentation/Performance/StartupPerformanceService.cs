using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
    /// <summary>
    /// Times the steps of the app's start: each measure logs how long its block took.
    /// </summary>
    public sealed class StartupPerformanceService
    {
        public static readonly StartupPerformanceService Instance = new StartupPerformanceService();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StartupPerformanceService));

        private StartupPerformanceService()
        {
        }

        /// <summary>
        /// Starts timing; disposing the result logs the time taken under the given name.
        /// </summary>
        public IDisposable Measure(string name)
        {
            return new Measurement(name, Stopwatch.StartNew());
        }

        private sealed class Measurement : IDisposable
        {
            private readonly string _name;
            private readonly Stopwatch _stopwatch;

            public Measurement(string name, Stopwatch stopwatch)
            {
                _name = name;
                _stopwatch = stopwatch;
            }

            public void Dispose()
            {
                _logger.Info($"{_name}: {_stopwatch.ElapsedMilliseconds} ms");
            }
        }
    }
}
