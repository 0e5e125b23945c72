using System.Diagnostics;
using System.Runtime.CompilerServices;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Gives loggers: one per class, or, through a named factory, one per class within a
    /// connection or other named part, so that their entries carry the part's name. Every logger
    /// is the app's <see cref="Mobile.Infrastructure.Instrumentation.Log.Logger"/>, and all of them
    /// write to one log.
    /// </summary>
    public sealed class LoggerFactory
    {
        private static readonly ILogService _logService = new LogService();
        private static readonly ILogEventsFactory _logEventsFactory = new LogEventsFactory();

        private readonly string _name;

        private LoggerFactory(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Gives the logger of a class, named after it.
        /// </summary>
        public static ILogger GetClassLogger(string className)
        {
            return new Mobile.Infrastructure.Instrumentation.Log.Logger(className, _logService, _logEventsFactory);
        }

        /// <summary>
        /// Gives the logger of the calling class, named after it; meant for static field
        /// initializers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetClassLogger()
        {
            return GetClassLogger(new StackFrame(1).GetMethod()?.DeclaringType?.Name);
        }

        public static LoggerFactory GetLoggerFactory(string name)
        {
            return new LoggerFactory(name);
        }

        /// <summary>
        /// Gives the logger of <typeparamref name="T"/> within this factory's part.
        /// </summary>
        public ILogger GetLogger<T>()
        {
            return GetClassLogger($"{_name}.{typeof(T).Name}");
        }
    }
}
