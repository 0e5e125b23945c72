using System;

namespace Common.Domain.Time
{
    /// <summary>
    /// Converts times to the time zone the user chose for the app.
    /// </summary>
    public interface IUserTimeService
    {
        DateTime UtcToUserTime(DateTime utcTime);

        /// <summary>
        /// Null stays null.
        /// </summary>
        DateTime? UtcToUserTime(DateTime? utcTime);
    }
}
