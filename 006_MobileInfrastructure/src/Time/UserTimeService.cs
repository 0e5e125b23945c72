using System;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Time
{
    /// <summary>
    /// The app has no time zone setting of its own: the user's time is the device's.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUserTimeService))]
    public sealed class UserTimeService : IUserTimeService
    {
        public DateTime UtcToUserTime(DateTime utcTime)
        {
            return DateTime.SpecifyKind(utcTime, DateTimeKind.Utc).ToLocalTime();
        }

        public DateTime? UtcToUserTime(DateTime? utcTime)
        {
            return utcTime.HasValue ? UtcToUserTime(utcTime.Value) : (DateTime?)null;
        }
    }
}
