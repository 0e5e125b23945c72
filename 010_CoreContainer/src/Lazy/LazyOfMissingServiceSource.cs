using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using Autofac.Core;

namespace Core.Container.Lazy
{
    /// <summary>
    /// Gives a <see cref="Lazy{T}"/> of a service that nothing registers (a part of the app left out of this build),
    /// so that its consumer is built; reading its value fails as resolving the service would.
    /// A registered service's Lazy comes from Autofac's own Lazy support.
    /// </summary>
    internal sealed class LazyOfMissingServiceSource : IRegistrationSource
    {
        #region Implementation of IRegistrationSource

        public bool IsAdapterForIndividualComponents => false;

        public IEnumerable<IComponentRegistration> RegistrationsFor(Service service, Func<Service, IEnumerable<ServiceRegistration>> registrationAccessor)
        {
            if (!(service is TypedService typed) || !typed.ServiceType.IsGenericType || typed.ServiceType.GetGenericTypeDefinition() != typeof(Lazy<>))
            {
                return Enumerable.Empty<IComponentRegistration>();
            }

            var valueType = typed.ServiceType.GetGenericArguments()[0];
            if (registrationAccessor(new TypedService(valueType)).Any())
            {
                return Enumerable.Empty<IComponentRegistration>();
            }

            var create = typeof(LazyOfMissingServiceSource).GetMethod(nameof(CreateLazy), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(valueType);
            return new[]
            {
                RegistrationBuilder.ForDelegate(typed.ServiceType, (context, _) => create.Invoke(null, new object[] { context.Resolve<ILifetimeScope>() }))
                    .As(service).InstancePerDependency().CreateRegistration()
            };
        }

        #endregion

        #region Private Methods

        private static Lazy<T> CreateLazy<T>(ILifetimeScope scope)
        {
            return new Lazy<T>(scope.Resolve<T>);
        }

        #endregion
    }
}
