using System;

namespace Core.Container.Build
{
    /// <summary>
    /// A registration made on an <see cref="IContainerBuilder"/>, to which further services can be added.
    /// </summary>
    public interface IRegistration
    {
        /// <summary>
        /// Also exposes the registration as its own implementation type. A single instance stays one
        /// instance, whichever service it is resolved through.
        /// </summary>
        /// <returns>This registration.</returns>
        IRegistration AsSelf();

        /// <summary>
        /// Exposes the registration as the given service. For an open generic registration the
        /// service is an open generic type as well.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>This registration.</returns>
        IRegistration As(Type serviceType);

        /// <summary>
        /// Exposes the registration as <typeparamref name="TService"/>.
        /// </summary>
        /// <typeparam name="TService">The service type.</typeparam>
        /// <returns>This registration.</returns>
        IRegistration As<TService>();
    }
}
