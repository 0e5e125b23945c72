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
        Delayed,

        /// <summary>
        /// The view set its first values itself in Prebind; the bindings are made at once.
        /// </summary>
        FirstTime,

        /// <summary>
        /// The view set what it shows first in Prebind; the bindings are made at once.
        /// </summary>
        Lazy,

        /// <summary>
        /// The view set its buttons up in Prebind; the bindings that take them over are made at once.
        /// </summary>
        SetInCreateContent
    }
}
