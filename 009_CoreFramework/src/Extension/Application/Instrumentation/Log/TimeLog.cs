using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Logs how long a step of an object took, from <see cref="Start"/> until the result is disposed.
    /// </summary>
    public sealed class TimeLog : IDisposable
    {
        #region Fields

        private readonly ILogger _logger;
        private readonly string _name;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        #endregion

        private TimeLog(object owner, string name)
        {
            _logger = LoggerFactory.GetClassLogger(owner.GetType().Name);
            _name = name;
        }

        public static TimeLog Start(object owner, string name)
        {
            return new TimeLog(owner, name);
        }

        public void Dispose()
        {
            _logger.Info($"{_name} took {_stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
