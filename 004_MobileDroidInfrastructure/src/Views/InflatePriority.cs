namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// How soon deferred view work runs, from the first to the last.
    /// </summary>
    public enum InflatePriority
    {
        SuperHigh,
        VeryHigh,
        High,
        Medium,
        Tertiary,
        Fourth,
        Low,
        Minimum,
        Last,
        After,
        InflateOnIdle
    }
}
