using System;
using Autofac;

namespace Core.Container
{
    /// <summary>
    /// An <see cref="IResolver"/> over an underlying lifetime scope (the container is the root one).
    /// </summary>
    internal sealed class LifetimeScopeResolver : IResolver
    {
        #region Fields

        private readonly ILifetimeScope _lifetimeScope;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LifetimeScopeResolver"/> class.
        /// </summary>
        /// <param name="lifetimeScope">The underlying lifetime scope, owned by this resolver.</param>
        public LifetimeScopeResolver(ILifetimeScope lifetimeScope)
        {
            _lifetimeScope = lifetimeScope;
        }

        #endregion

        #region Implementation of IResolver

        /// <inheritdoc />
        public T Resolve<T>()
        {
            return _lifetimeScope.Resolve<T>();
        }

        /// <inheritdoc />
        public object Resolve(Type serviceType)
        {
            return _lifetimeScope.Resolve(serviceType);
        }

        /// <inheritdoc />
        public IResolver BeginLifetimeScope()
        {
            return new LifetimeScopeResolver(_lifetimeScope.BeginLifetimeScope());
        }

        /// <inheritdoc />
        public IResolver BeginLifetimeScope(Action<ContainerBuilder> configure)
        {
            return new LifetimeScopeResolver(_lifetimeScope.BeginLifetimeScope(builder => configure(new ContainerBuilder(builder))));
        }

        #endregion

        #region Implementation of IDisposable

        /// <inheritdoc />
        public void Dispose()
        {
            _lifetimeScope.Dispose();
        }

        #endregion
    }
}
