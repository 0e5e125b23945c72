namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Gives loggers: one per class, or, through a named factory, one per class within a
    /// connection or other named part, so that their entries carry the part's name.
    /// </summary>
    public sealed class LoggerFactory
    {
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
            return new Logger(className);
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
