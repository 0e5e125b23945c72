using System;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Marks a class to be registered in the container, as the given services, when
    /// <see cref="ContainerBuilder.RegisterExports"/> scans its assembly. A class with a key is
    /// registered only by a scan for that key (the app scope it belongs to, e.g. "Chart"); a class
    /// without one only by a scan with no key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Exports the class as a single instance, without a key.
        /// </summary>
        /// <param name="serviceTypes">The services the class is registered as.</param>
        public ExportAttribute(params Type[] serviceTypes)
            : this(InstanceKind.SingleInstance, null, serviceTypes)
        {
        }

        /// <summary>
        /// Exports the class with the given kind, without a key.
        /// </summary>
        /// <param name="kind">How many instances the container creates.</param>
        /// <param name="serviceTypes">The services the class is registered as.</param>
        public ExportAttribute(InstanceKind kind, params Type[] serviceTypes)
            : this(kind, null, serviceTypes)
        {
        }

        /// <summary>
        /// Exports the class as a single instance, under the given key.
        /// </summary>
        /// <param name="key">The app scope the class belongs to.</param>
        /// <param name="serviceTypes">The services the class is registered as.</param>
        public ExportAttribute(string key, params Type[] serviceTypes)
            : this(InstanceKind.SingleInstance, key, serviceTypes)
        {
        }

        /// <summary>
        /// Exports the class with the given kind, under the given key.
        /// </summary>
        /// <param name="kind">How many instances the container creates.</param>
        /// <param name="key">The app scope the class belongs to, or <c>null</c> for none.</param>
        /// <param name="serviceTypes">The services the class is registered as.</param>
        public ExportAttribute(InstanceKind kind, string key, params Type[] serviceTypes)
        {
            Kind = kind;
            Key = key;
            ServiceTypes = serviceTypes;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets how many instances the container creates.
        /// </summary>
        public InstanceKind Kind { get; }

        /// <summary>
        /// Gets the app scope the class belongs to, or <c>null</c> for none.
        /// </summary>
        public string Key { get; }

        /// <summary>
        /// Gets the services the class is registered as.
        /// </summary>
        public Type[] ServiceTypes { get; }

        #endregion
    }
}
