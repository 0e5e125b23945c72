using System;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public interface ILogEventsFactory
    {
        /// <summary>
        /// Builds an event; message, args and exception may each be null.
        /// </summary>
        LogEvent Create(string loggerName, LogLevel level, string message, object[] args, Exception exception);
    }
}
