using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Exceptions
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Logs an error that only a developer can mend, such as a state that should not occur.
        /// </summary>
        public static void DevError(this ILogger logger, string message)
        {
            logger.Error($"[DEV] {message}");
        }
    }
}
