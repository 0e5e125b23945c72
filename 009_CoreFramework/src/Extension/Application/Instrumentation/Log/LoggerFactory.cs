namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    public static class LoggerFactory
    {
        /// <summary>
        /// Gives the logger of a class, named after it.
        /// </summary>
        public static ILogger GetClassLogger(string className)
        {
            return new Logger(className);
        }
    }
}
