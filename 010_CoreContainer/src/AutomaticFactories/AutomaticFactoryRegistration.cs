using Autofac;
using Core.Container.Factories.AutomaticFactories;
using AutofacContainerBuilder = Autofac.ContainerBuilder;

namespace Core.Container.AutomaticFactories
{
    /// <summary>
    /// Registers the automatic factories, so that every registered service can also be had as an
    /// <see cref="IFactory{TResult}"/> or one of its argument forms.
    /// </summary>
    internal static class AutomaticFactoryRegistration
    {
        #region Methods

        /// <summary>
        /// Registers each automatic factory as an open generic. A factory is built anew for each
        /// consumer and creates its instances in the lifetime scope that the consumer came from.
        /// </summary>
        /// <param name="builder">The underlying container builder.</param>
        public static void Register(AutofacContainerBuilder builder)
        {
            builder.RegisterGeneric(typeof(AutomaticFactory<>)).As(typeof(IFactory<>)).InstancePerDependency();
            builder.RegisterGeneric(typeof(AutomaticFactory<,>)).As(typeof(IFactory<,>)).InstancePerDependency();
            builder.RegisterGeneric(typeof(AutomaticFactory<,,>)).As(typeof(IFactory<,,>)).InstancePerDependency();
            builder.RegisterGeneric(typeof(AutomaticFactory<,,,>)).As(typeof(IFactory<,,,>)).InstancePerDependency();
        }

        #endregion
    }
}
