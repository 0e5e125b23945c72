using System;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// One entry of the log.
    /// </summary>
    public sealed class LogEvent
    {
        public LogEvent(DateTime time, string loggerName, LogLevel level, string message, Exception exception)
        {
            Time = time;
            LoggerName = loggerName;
            Level = level;
            Message = message;
            Exception = exception;
        }

        public DateTime Time { get; }
        public string LoggerName { get; }
        public LogLevel Level { get; }
        public string Message { get; }
        public Exception Exception { get; }

        /// <summary>
        /// One line per event, the exception, if any, after the message.
        /// </summary>
        public override string ToString()
        {
            var text = $"{Time:HH:mm:ss.fff} {Level.ToString().ToUpperInvariant()} [{LoggerName}] {Message}";
            return Exception == null ? text : $"{text} {Exception}";
        }
    }
}
