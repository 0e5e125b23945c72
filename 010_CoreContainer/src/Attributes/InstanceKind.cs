namespace Core.Container.Attributes
{
    /// <summary>
    /// How many instances of an exported class the container creates. The names used across the code
    /// come in several forms; each form has the value of one of the three kinds.
    /// </summary>
    public enum InstanceKind
    {
        /// <summary>
        /// One instance in the container, shared by every consumer. This is the default.
        /// </summary>
        SingleInstance = 0,

        /// <summary>
        /// Same as <see cref="SingleInstance"/>.
        /// </summary>
        Single = SingleInstance,

        /// <summary>
        /// Same as <see cref="SingleInstance"/>.
        /// </summary>
        Singleton = SingleInstance,

        /// <summary>
        /// Same as <see cref="SingleInstance"/>: the app has one container per process.
        /// </summary>
        SingleInstancePerProcess = SingleInstance,

        /// <summary>
        /// A new instance for each resolution.
        /// </summary>
        InstancePerDependency = 1,

        /// <summary>
        /// Same as <see cref="InstancePerDependency"/>.
        /// </summary>
        PerDependency = InstancePerDependency,

        /// <summary>
        /// Same as <see cref="InstancePerDependency"/>.
        /// </summary>
        MultiInstance = InstancePerDependency,

        /// <summary>
        /// Same as <see cref="InstancePerDependency"/>.
        /// </summary>
        MultiInstancesPerContainer = InstancePerDependency,

        /// <summary>
        /// One instance in each lifetime scope, shared by the consumers in that scope.
        /// </summary>
        InstancePerLifetimeScope = 2,

        /// <summary>
        /// Same as <see cref="InstancePerLifetimeScope"/>.
        /// </summary>
        Scoped = InstancePerLifetimeScope,

        /// <summary>
        /// Same as <see cref="InstancePerLifetimeScope"/>: a request is served in its own lifetime scope.
        /// </summary>
        InstancePerRequest = InstancePerLifetimeScope
    }
}
