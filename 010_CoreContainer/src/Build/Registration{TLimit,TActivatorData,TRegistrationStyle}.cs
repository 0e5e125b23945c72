using System;
using Autofac.Builder;

namespace Core.Container.Build
{
    /// <summary>
    /// An <see cref="IRegistration"/> that adds its services to the underlying registration.
    /// </summary>
    /// <typeparam name="TLimit">The most specific type the underlying registration resolves to.</typeparam>
    /// <typeparam name="TActivatorData">The activator data of the underlying registration.</typeparam>
    /// <typeparam name="TRegistrationStyle">The registration style of the underlying registration.</typeparam>
    internal sealed class Registration<TLimit, TActivatorData, TRegistrationStyle> : IRegistration
    {
        #region Fields

        private readonly IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> _registrationBuilder;
        private readonly Type _implementationType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Registration{TLimit,TActivatorData,TRegistrationStyle}"/> class.
        /// </summary>
        /// <param name="registrationBuilder">The underlying registration.</param>
        /// <param name="implementationType">The implementation type, used by <see cref="AsSelf"/>.</param>
        public Registration(IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registrationBuilder, Type implementationType)
        {
            _registrationBuilder = registrationBuilder;
            _implementationType = implementationType;
        }

        #endregion

        #region Implementation of IRegistration

        /// <inheritdoc />
        public IRegistration AsSelf()
        {
            return As(_implementationType);
        }

        /// <inheritdoc />
        public IRegistration As(Type serviceType)
        {
            _registrationBuilder.As(serviceType);
            return this;
        }

        /// <inheritdoc />
        public IRegistration As<TService>()
        {
            return As(typeof(TService));
        }

        #endregion
    }
}
