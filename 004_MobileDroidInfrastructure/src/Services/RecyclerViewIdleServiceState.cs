namespace Mobile.Droid.Infrastructure.Services
{
    public enum RecyclerViewIdleServiceState
    {
        /// <summary>
        /// No list has scrolled lately; queued work runs.
        /// </summary>
        Idle,

        /// <summary>
        /// A list scrolled within the idle time-out; queued work waits.
        /// </summary>
        ScrolledRecently
    }
}
