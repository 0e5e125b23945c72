/*
 * Wraps one System.Diagnostics.Stopwatch. Start resumes adding to Elapsed, Stop freezes it, and
 * Restart zeroes it and starts again; Elapsed can be read while the stopwatch runs.
 */
using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Time
{
    /// <summary>
    /// A stopwatch over the system's high-resolution <see cref="Stopwatch"/>.
    /// </summary>
    public sealed class SystemStopwatch : IStopwatch
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public TimeSpan Elapsed => _stopwatch.Elapsed;

        public void Start()
        {
            _stopwatch.Start();
        }

        public void Restart()
        {
            _stopwatch.Restart();
        }

        public void Stop()
        {
            _stopwatch.Stop();
        }
    }
}
