using System;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Reports handled exceptions for information, and errors that need a look.
    /// </summary>
    public interface IErrorReporter
    {
        void Info(string message);

        void InfoException(Exception exception, string message);

        void Error(string message);
    }
}
