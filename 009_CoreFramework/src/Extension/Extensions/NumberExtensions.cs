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
    }
}
