using System;
using System.Collections.Concurrent;

namespace Core.Binding.IoC
{
    /// <summary>
    /// The binding layer's own service locator: the binding initializer registers the engine's
    /// services here, and the engine resolves them. A later registration of a type replaces the
    /// earlier one.
    /// </summary>
    public static class Mvx
    {
        #region Fields

        private static readonly ConcurrentDictionary<Type, Func<object>> _factories = new ConcurrentDictionary<Type, Func<object>>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Every resolve of <typeparamref name="TInterface"/> gives back this one instance.
        /// </summary>
        public static void RegisterSingleton<TInterface>(TInterface instance)
            where TInterface : class
        {
            _factories[typeof(TInterface)] = () => instance;
        }

        /// <summary>
        /// Every resolve of <typeparamref name="TInterface"/> creates a new <typeparamref name="TType"/>.
        /// </summary>
        public static void RegisterType<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface, new()
        {
            _factories[typeof(TInterface)] = () => new TType();
        }

        public static TInterface Resolve<TInterface>()
            where TInterface : class
        {
            if (!_factories.TryGetValue(typeof(TInterface), out var factory))
            {
                throw new InvalidOperationException(typeof(TInterface).FullName + " is not registered; run the binding initializer first.");
            }

            return (TInterface)factory();
        }

        #endregion
    }
}
