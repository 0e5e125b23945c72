using System;

namespace Common.Domain.Time
{
    /// <summary>
    /// The device's clock.
    /// </summary>
    public interface ILocalTimeService
    {
        DateTime LocalNow { get; }

        DateTime LocalUtcNow { get; }
    }
}
