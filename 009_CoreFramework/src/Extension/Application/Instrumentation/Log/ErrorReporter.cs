/*
 * Sends every report to one static class logger shared by all instances, using only the Info and
 * Error levels.
 */
using System;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Reports to the log: handled exceptions as info, errors as errors.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IErrorReporter))]
    public sealed class ErrorReporter : IErrorReporter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ErrorReporter));

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void InfoException(Exception exception, string message)
        {
            // The exception is interpolated through its ToString, so the line holds the message
            // followed by the exception's type, text and stack trace, e.g. "Save failed:
            // System.IO.IOException: ...".
            _logger.Info($"{message}: {exception}");
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }
    }
}
