using System;

namespace Core.Container
{
    /// <summary>
    /// Resolves services from a built container or from one of its lifetime scopes. Disposing it
    /// disposes the instances the container or scope owns.
    /// </summary>
    public interface IResolver : IDisposable
    {
        /// <summary>
        /// Resolves a service.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The service instance.</returns>
        T Resolve<T>();

        /// <summary>
        /// Resolves a service.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The service instance.</returns>
        object Resolve(Type serviceType);

        /// <summary>
        /// Begins a child lifetime scope, which sees every registration of this one.
        /// </summary>
        /// <returns>The resolver of the child scope; dispose it to end the scope.</returns>
        IResolver BeginLifetimeScope();

        /// <summary>
        /// Begins a child lifetime scope with registrations of its own, such as the exports of an app
        /// scope's key.
        /// </summary>
        /// <param name="configure">Adds the registrations of the child scope.</param>
        /// <returns>The resolver of the child scope; dispose it to end the scope.</returns>
        IResolver BeginLifetimeScope(Action<ContainerBuilder> configure);
    }
}
