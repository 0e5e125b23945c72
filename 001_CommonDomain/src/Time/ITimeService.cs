using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
    /// <summary>
    /// The trading server's clock. It is ready once the server's time is known.
    /// </summary>
    public interface ITimeService : IReadyStatusProvider
    {
        /// <summary>
        /// The server's current time in UTC, or null while it is not known.
        /// </summary>
        DateTime? ServerUtcNow { get; }
    }
}
