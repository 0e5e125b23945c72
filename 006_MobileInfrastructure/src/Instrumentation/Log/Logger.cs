/*
 * Named logger that turns each call into a log event and passes it to the log service. Every
 * public level method, from Trace to Error, goes through the private Log method. That method takes
 * the level, an optional message or format, optional format arguments and an optional exception.
 * The events factory builds the event tagged with the logger's name, and AddEvent hands it to the
 * service. Flush is implemented explicitly, so it is reachable only through the ILogger interface.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public partial class Logger : ILogger
    {
        /// <summary>
        /// The name is attached to every event this logger creates.
        /// </summary>
        public Logger(string name, ILogService logService, ILogEventsFactory logEventsFactory)
        {
            _name = name;
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }

        public void Debug(string message)
        {
            Log(LogLevel.Debug, message);
        }

        /// <summary>
        /// Exception-only overloads pass null for both message and args, so the event carries just
        /// the level and the exception.
        /// </summary>
        public void Debug(Exception exception)
        {
            Log(LogLevel.Debug, null, null, exception);
        }

        public void Trace(string message)
        {
            Log(LogLevel.Trace, message);
        }

        /// <summary>
        /// The format and args reach the factory unformatted; this class never formats the text
        /// itself.
        /// </summary>
        public void Trace(string format, params object[] args)
        {
            Log(LogLevel.Trace, format, args);
        }

        public void TraceException(Exception exception, string message)
        {
            Log(LogLevel.Trace, message, null, exception);
        }

        /// <summary>
        /// Because this is an explicit implementation, code holding a Logger reference must cast to
        /// ILogger to flush.
        /// </summary>
        void ILogger.Flush()
        {
            _logService.Flush();
        }

        public void Info(string message)
        {
            Log(LogLevel.Info, message);
        }

        public void Info(string format, params object[] args)
        {
            Log(LogLevel.Info, format, args);
        }

        public void Info(Exception exception)
        {
            Log(LogLevel.Info, null, null, exception);
        }

        public void InfoException(Exception exception, string message)
        {
            Log(LogLevel.Info, message, null, exception);
        }

        /// <summary>
        /// Despite the parameter name, this one-argument overload passes the text as a plain
        /// message with no args.
        /// </summary>
        public void Warn(string format)
        {
            Log(LogLevel.Warn, format);
        }

        public void Warn(string format, params object[] args)
        {
            Log(LogLevel.Warn, format, args);
        }

        public void Warn(Exception exception)
        {
            Log(LogLevel.Warn, null, null, exception);
        }

        public void Warn(Exception exception, string message)
        {
            Log(LogLevel.Warn, message, null, exception);
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, message);
        }

        public void Error(string format, params object[] args)
        {
            Log(LogLevel.Error, format, args);
        }

        public void Error(Exception exception, string message)
        {
            Log(LogLevel.Error, message, null, exception);
        }

        public void Error(Exception exception)
        {
            Log(LogLevel.Error, null, null, exception);
        }

        /// <summary>
        /// The defaults let each level method leave out what it lacks; null marks an absent
        /// message, args or exception.
        /// </summary>
        private void Log(LogLevel logLevel, string message = null, object[] args = null,
            Exception exception = null)
        {
            _logService.AddEvent(_logEventsFactory.Create(_name, logLevel, message, args, exception));
        }
    }
}
