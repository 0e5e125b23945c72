using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Extensions
{
    public static class MarginLevelExtensions
    {
        /// <summary>
        /// E.g. "50%".
        /// </summary>
        public static string ToStringWithPercent(this MarginLevel level)
        {
            return level.Percent + "%";
        }

        /// <summary>
        /// E.g. "50% (Stop out)"; a level without a hint gives just the percent.
        /// </summary>
        public static string ToStringWithPercentAndHint(this MarginLevel level)
        {
            return string.IsNullOrEmpty(level.Hint)
                ? level.ToStringWithPercent()
                : $"{level.ToStringWithPercent()} ({level.Hint})";
        }
    }
}
