/*
 * Builds the root container from four assembly modules and resolves services to check three
 * things: which classes the modules map, which registrations share one instance, and which live
 * once per lifetime scope. Three services the modules need from elsewhere are supplied as
 * DispatchProxy instances, made by EmptyStandIn through the using static import.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Connection.Troubleshooting;
using Common.Domain.GuiSettings;
using Common.Domain.Quotes;
using Common.Domain.Time;
using Common.Domain.Trading.Positions.Modification;
using Core.Framework.Extension.Threading;
using Core.GuiSettings;
using Mobile.Infrastructure.Server.Connection.CId;
using static Mobile.Tests.Container.ExportsResolveTests;
using Xunit;
using ContainerBuilder = Core.Container.ContainerBuilder;

namespace Mobile.Tests.Domain
{
    public class AssemblyModuleTests
    {
        [Fact]
        public void ModulesRegisterTheirClassesThroughTheContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new AssemblyModule());
            builder.RegisterModule(new GeneratedAssemblyModule());
            builder.RegisterModule(new AssemblyModuleForElronex());
            // The generic settings are fed over the CId link, on the UI thread.
            builder.RegisterInstance((ICIdMainConnectionStatusProvider)EmptyStandIn.Create(typeof(ICIdMainConnectionStatusProvider)));
            builder.RegisterInstance((ICIdCommunicator)EmptyStandIn.Create(typeof(ICIdCommunicator)));
            builder.RegisterInstance((IUIThreadDispatcher)EmptyStandIn.Create(typeof(IUIThreadDispatcher)));
            using var container = builder.Build();

            Assert.IsType<ShortVersionStrategy>(container.Resolve<IShortVersionStrategy>());
            Assert.IsType<LocalTimeService>(container.Resolve<ILocalTimeService>());
            // Two resolves that return the same instance show a shared registration.
            Assert.Same(container.Resolve<IGUISettingsBuildConfiguration>(), container.Resolve<IGUISettingsBuildConfiguration>());
            // The provider resolved by its class is the same one found in the enumerable, so both
            // registrations share one instance.
            Assert.Same(container.Resolve<TimeInfoTroubleshootingProvider>(),
                container.Resolve<IEnumerable<ITroubleshootingServiceStateProvider>>().OfType<TimeInfoTroubleshootingProvider>().Single());
            // These counts cover all four modules, so adding or removing a registration changes
            // them.
            Assert.Equal(3, container.Resolve<IEnumerable<ITroubleshootingServiceStateProvider>>().Count());
            Assert.Equal(5, container.Resolve<IEnumerable<IModifyAction>>().Count());
            // Open generics: IGuiSettings<string> closes to one shared instance, and
            // ICreateAccountGuiSettings<int> maps to CreateAccountGuiSettings<int>.
            Assert.Same(container.Resolve<IGuiSettings<string>>(), container.Resolve<IGuiSettings<string>>());
            Assert.IsType<CreateAccountGuiSettings<int>>(container.Resolve<ICreateAccountGuiSettings<int>>());

            using var scope = container.BeginLifetimeScope();
            // There is one factory per lifetime scope: the same instance twice within a scope, and
            // a different one from the root.
            Assert.Same(scope.Resolve<ISubscriptionFactory<int>>(), scope.Resolve<ISubscriptionFactory<int>>());
            Assert.NotSame(container.Resolve<ISubscriptionFactory<int>>(), scope.Resolve<ISubscriptionFactory<int>>());
        }
    }
}
