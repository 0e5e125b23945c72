namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    public interface ILogger
    {
        void Info(string message);

        void Warn(string message);

        void Error(string message);

        /// <summary>
        /// Writes out what the log still holds.
        /// </summary>
        void Flush();
    }
}
