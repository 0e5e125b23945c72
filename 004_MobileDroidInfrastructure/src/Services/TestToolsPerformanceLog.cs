/*
 * Times a block of code for test tooling: callers wrap work in a using on Measure, and disposing
 * the result logs the elapsed time.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Instrumentation;

namespace Mobile.Droid.Infrastructure.Services
{
    public static class TestToolsPerformanceLog
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TestToolsPerformanceLog));

        public static IDisposable Measure(string key)
        {
            // With test tools off, a shared no-op disposable is returned and nothing is timed.
            if (!TestTools.AreEnabled)
            {
                return EmptyDisposable.Instance;
            }

            var measure = new Stopwatch();
            measure.Start();
            return new RelayDisposable(
                () =>
                {
                    measure.Stop();
                    // Short runs are not logged: a 12 ms run logs "key took 12ms", while a 3 ms
                    // run logs nothing.
                    if (measure.ElapsedMilliseconds >= 5)
                    {
                        _logger.Info($"{key} took {measure.ElapsedMilliseconds}ms");
                    }
                });
        }
    }
}
