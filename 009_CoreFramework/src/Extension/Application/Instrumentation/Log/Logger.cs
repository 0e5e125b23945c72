using System.Diagnostics;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Writes each message, with its level and the logger's name, to the trace listeners.
    /// </summary>
    public sealed class Logger : ILogger
    {
        private readonly string _name;

        public Logger(string name)
        {
            _name = name;
        }

        public void Info(string message)
        {
            Write("INFO", message);
        }

        public void Error(string message)
        {
            Write("ERROR", message);
        }

        private void Write(string level, string message)
        {
            Trace.WriteLine($"{level} [{_name}] {message}");
        }
    }
}
