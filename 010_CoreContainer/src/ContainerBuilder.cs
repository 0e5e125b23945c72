using System;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Core.Container.Attributes;
using Core.Container.AutomaticFactories;
using Core.Container.Build;
using Core.Container.Modules;
using AutofacContainerBuilder = Autofac.ContainerBuilder;

namespace Core.Container
{
    /// <summary>
    /// Collects the registrations of the app's modules and exported classes and builds the container.
    /// Registration and resolution are handed on to the underlying Autofac builder. The automatic
    /// factories (<see cref="IFactory{TResult}"/> and its argument forms) are registered by the builder
    /// itself.
    /// </summary>
    public sealed class ContainerBuilder : IContainerBuilder
    {
        #region Fields

        private readonly AutofacContainerBuilder _builder;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerBuilder"/> class for a new container.
        /// </summary>
        public ContainerBuilder()
            : this(new AutofacContainerBuilder())
        {
            AutomaticFactoryRegistration.Register(_builder);
            _builder.RegisterSource(new Lazy.LazyOfMissingServiceSource());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContainerBuilder"/> class over the builder of a
        /// child lifetime scope, which takes the automatic factories from its parent. Such a builder
        /// is not built by <see cref="Build"/>; the scope is built when it begins.
        /// </summary>
        /// <param name="builder">The underlying builder.</param>
        internal ContainerBuilder(AutofacContainerBuilder builder)
        {
            _builder = builder;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lets the module register its services in this builder.
        /// </summary>
        /// <param name="module">The module.</param>
        public void RegisterModule(IAssemblyModule module)
        {
            module.RegisterServices(this);
        }

        /// <summary>
        /// Registers the classes of the assembly marked with <see cref="ExportAttribute"/> whose key is
        /// <paramref name="key"/>: with no key, only the classes exported without one.
        /// </summary>
        /// <param name="assembly">The assembly to scan.</param>
        /// <param name="key">The app scope whose classes are registered, or <c>null</c> for none.</param>
        public void RegisterExports(Assembly assembly, string key = null)
        {
            foreach (var type in assembly.GetTypes())
            {
                var export = type.GetCustomAttribute<ExportAttribute>(false);
                if (export == null || type.IsAbstract || !string.Equals(export.Key, key, StringComparison.Ordinal))
                {
                    continue;
                }

                var registration = _builder.RegisterType(type).As(export.ServiceTypes);
                switch (export.Kind)
                {
                    case InstanceKind.SingleInstance:
                        registration.SingleInstance();
                        break;
                    case InstanceKind.InstancePerDependency:
                        registration.InstancePerDependency();
                        break;
                    case InstanceKind.InstancePerLifetimeScope:
                        registration.InstancePerLifetimeScope();
                        break;
                    default:
                        throw new InvalidOperationException($"Unknown instance kind {export.Kind} on {type}.");
                }
            }
        }

        /// <summary>
        /// Builds the container from the registrations made.
        /// </summary>
        /// <returns>The resolver of the container; dispose it to dispose the container.</returns>
        public IResolver Build()
        {
            return new LifetimeScopeResolver(_builder.Build());
        }

        private static void CheckOwnership(Owned ownership)
        {
            if (ownership != Owned.ByContainer)
            {
                throw new ArgumentOutOfRangeException(nameof(ownership), ownership, null);
            }
        }

        #endregion

        #region Implementation of IContainerBuilder

        /// <inheritdoc />
        public IRegistration RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService
        {
            var registration = _builder.RegisterType<TImplementation>().As(typeof(TService)).SingleInstance();
            return new Registration<TImplementation, ConcreteReflectionActivatorData, SingleRegistrationStyle>(registration, typeof(TImplementation));
        }

        /// <inheritdoc />
        public IRegistration RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService
        {
            var registration = _builder.RegisterType<TImplementation>().As(typeof(TService)).InstancePerDependency();
            return new Registration<TImplementation, ConcreteReflectionActivatorData, SingleRegistrationStyle>(registration, typeof(TImplementation));
        }

        /// <inheritdoc />
        public IRegistration RegisterSingleInstanceAsSelf<T>()
        {
            var registration = _builder.RegisterType<T>().As(typeof(T)).SingleInstance();
            return new Registration<T, ConcreteReflectionActivatorData, SingleRegistrationStyle>(registration, typeof(T));
        }

        /// <inheritdoc />
        public IRegistration RegisterSingleInstanceGeneric(Type implementationType, Owned ownership)
        {
            CheckOwnership(ownership);
            var registration = _builder.RegisterGeneric(implementationType).SingleInstance().OwnedByLifetimeScope();
            return new Registration<object, ReflectionActivatorData, DynamicRegistrationStyle>(registration, implementationType);
        }

        /// <inheritdoc />
        public IRegistration RegisterInstancePerLifetimeScopeGeneric(Type implementationType, Owned ownership)
        {
            CheckOwnership(ownership);
            var registration = _builder.RegisterGeneric(implementationType).InstancePerLifetimeScope().OwnedByLifetimeScope();
            return new Registration<object, ReflectionActivatorData, DynamicRegistrationStyle>(registration, implementationType);
        }

        /// <inheritdoc />
        public IRegistration RegisterInstance<T>(T instance)
            where T : class
        {
            var registration = _builder.RegisterInstance(instance);
            return new Registration<T, SimpleActivatorData, SingleRegistrationStyle>(registration, typeof(T));
        }

        #endregion
    }
}
