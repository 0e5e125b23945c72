using System;
using System.Net.Http;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Application.Configuration
{
    public abstract class PublicSettingsGetRequestExceptionHandlerBase : IPublicSettingsGetRequestExceptionHandler
    {
        private readonly IErrorReporter _errorReporter;
        
        protected PublicSettingsGetRequestExceptionHandlerBase(IErrorReporter errorReporter)
        {
            _errorReporter = errorReporter;
        }

        public void Handle(Exception exception)
        {
            // Subclasses such as TaskCanceledException also match, so any cancelled request
            // returns here without logging.
            if (exception is OperationCanceledException) return;

            // Network and HTTP failures are matched first, so CanBeSkipped is only consulted for
            // other exception types.
            if (CanBeSkippedCommon(exception) || CanBeSkipped(exception))
            {
                _errorReporter.InfoException(exception, "Error handled");
                return;
            }

            // Non-skippable failures get this info entry and also a separate error report.
            _errorReporter.InfoException(exception, "Error handled, Please, recheck.");
            
            _errorReporter.Error("Error while downloading of public settings");
        }

        protected abstract bool CanBeSkipped(Exception exception);

        private static bool CanBeSkippedCommon(Exception exception) 
            => exception is System.Net.WebException || exception is HttpRequestException;
    }
}
