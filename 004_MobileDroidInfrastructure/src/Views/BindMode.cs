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
        SetInCreateContent,

        /// <summary>
        /// The view set its children's view models in Prebind; the bindings are made at once.
        /// </summary>
        OneTime,

        /// <summary>
        /// The view set its first values in Prebind and the bindings keep them up; they are made
        /// at once.
        /// </summary>
        OneWay,

        /// <summary>
        /// The view set placeholders in Prebind; the bindings that fill them are made at once, as
        /// the view is attached.
        /// </summary>
        OnLoad,

        /// <summary>
        /// The view gave its child its view model by hand in Prebind; the bindings are made at once.
        /// </summary>
        Native
    }
}
