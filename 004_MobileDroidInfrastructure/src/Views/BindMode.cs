namespace Mobile.Droid.Infrastructure.Views
{
    public enum BindMode
    {
        /// <summary>
        /// Binds at once.
        /// </summary>
        Default,

        /// <summary>
        /// Binds later, through the view action scheduler.
        /// </summary>
        Delayed
    }
}
