using System;
using System.Globalization;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Stamps each event with the time, and formats the message with its args when there are any.
    /// </summary>
    public sealed class LogEventsFactory : ILogEventsFactory
    {
        public LogEvent Create(string loggerName, LogLevel level, string message, object[] args, Exception exception)
        {
            var text = args == null || message == null ? message : string.Format(CultureInfo.InvariantCulture, message, args);
            return new LogEvent(DateTime.Now, loggerName, level, text, exception);
        }
    }
}
