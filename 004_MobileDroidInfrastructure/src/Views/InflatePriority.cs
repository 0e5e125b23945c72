namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// How soon deferred view work runs.
    /// </summary>
    public enum InflatePriority
    {
        Low,

        Medium,

        High
    }
}
