using System;

namespace Core.Container.Build
{
    /// <summary>
    /// Collects the registrations of a container or of a lifetime scope. Several implementations may be
    /// registered against the same service: resolving the service gives the last one, and resolving
    /// <see cref="System.Collections.Generic.IEnumerable{T}"/> of it gives them all.
    /// </summary>
    public interface IContainerBuilder
    {
        /// <summary>
        /// Registers <typeparamref name="TImplementation"/> as <typeparamref name="TService"/>, with one
        /// instance shared by every consumer.
        /// </summary>
        /// <typeparam name="TImplementation">The implementation type.</typeparam>
        /// <typeparam name="TService">The service type.</typeparam>
        /// <returns>The registration, to which further services can be added.</returns>
        IRegistration RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService;

        /// <summary>
        /// Registers <typeparamref name="TImplementation"/> as <typeparamref name="TService"/>, with a new
        /// instance for each resolution.
        /// </summary>
        /// <typeparam name="TImplementation">The implementation type.</typeparam>
        /// <typeparam name="TService">The service type.</typeparam>
        /// <returns>The registration, to which further services can be added.</returns>
        IRegistration RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService;

        /// <summary>
        /// Registers <typeparamref name="T"/> as itself, with one instance shared by every consumer.
        /// </summary>
        /// <typeparam name="T">The implementation type.</typeparam>
        /// <returns>The registration, to which further services can be added.</returns>
        IRegistration RegisterSingleInstanceAsSelf<T>();

        /// <summary>
        /// Registers an open generic implementation type, with one instance for each closed type.
        /// </summary>
        /// <param name="implementationType">The open generic implementation type, e.g. <c>typeof(Settings&lt;&gt;)</c>.</param>
        /// <param name="ownership">Who disposes the instances.</param>
        /// <returns>The registration, to be exposed as an open generic service with <see cref="IRegistration.As(Type)"/>.</returns>
        IRegistration RegisterSingleInstanceGeneric(Type implementationType, Owned ownership);

        /// <summary>
        /// Registers an open generic implementation type, with one instance for each closed type in each
        /// lifetime scope.
        /// </summary>
        /// <param name="implementationType">The open generic implementation type.</param>
        /// <param name="ownership">Who disposes the instances.</param>
        /// <returns>The registration, to be exposed as an open generic service with <see cref="IRegistration.As(Type)"/>.</returns>
        IRegistration RegisterInstancePerLifetimeScopeGeneric(Type implementationType, Owned ownership);

        /// <summary>
        /// Registers an instance built beforehand; the container never constructs it, but disposes it
        /// with the scope it is registered in.
        /// </summary>
        /// <typeparam name="T">The type of the instance.</typeparam>
        /// <param name="instance">The instance.</param>
        /// <returns>The registration, to be exposed as a service with <see cref="IRegistration.As{TService}"/>.</returns>
        IRegistration RegisterInstance<T>(T instance)
            where T : class;
    }
}
