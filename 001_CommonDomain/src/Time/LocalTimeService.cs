/*
 * Reads the system clock, giving the current local and UTC times.
 */
using System;

namespace Common.Domain.Time
{
    public sealed class LocalTimeService : ILocalTimeService
    {
        public DateTime LocalNow => DateTime.Now;

        public DateTime LocalUtcNow => DateTime.UtcNow;
    }
}
