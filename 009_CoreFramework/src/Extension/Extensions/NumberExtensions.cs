using System;

namespace Core.Framework.Extension.Extensions
{
    public static class NumberExtensions
    {
        /// <summary>
        /// The given count of minutes, e.g. <c>10.Minutes()</c>.
        /// </summary>
        public static TimeSpan Minutes(this int value)
        {
            return TimeSpan.FromMinutes(value);
        }

        /// <summary>
        /// The nearest whole number, e.g. a length in pixels; halves go away from zero.
        /// </summary>
        public static int ToInt(this double value)
        {
            return checked((int)Math.Round(value, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// The given count of milliseconds, e.g. <c>200.Milliseconds()</c>.
        /// </summary>
        public static TimeSpan Milliseconds(this int value)
        {
            return TimeSpan.FromMilliseconds(value);
        }

        /// <summary>
        /// The given count of seconds, e.g. <c>1.Seconds()</c>.
        /// </summary>
        public static TimeSpan Seconds(this int value)
        {
            return TimeSpan.FromSeconds(value);
        }
    }
}
