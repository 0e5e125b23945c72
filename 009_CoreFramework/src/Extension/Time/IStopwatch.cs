using System;

namespace Core.Framework.Extension.Time
{
    /// <summary>
    /// Measures elapsed time.
    /// </summary>
    public interface IStopwatch
    {
        TimeSpan Elapsed { get; }

        /// <summary>
        /// Starts or resumes measuring.
        /// </summary>
        void Start();

        /// <summary>
        /// Sets the elapsed time to zero and starts measuring.
        /// </summary>
        void Restart();

        void Stop();
    }
}
