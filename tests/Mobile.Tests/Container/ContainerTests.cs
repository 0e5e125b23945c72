/*
 * Checks the container library's registration styles using small private test types. These cover
 * single instances, several registrations of one service resolved as a list, open generics closed
 * on demand, per-scope instances disposed with their scope, attribute-based exports with and
 * without a key, and automatically generated factories. Each test fills a ContainerBuilder, builds
 * a resolver and disposes it with using, so nothing carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Aliases;
using Core.Container.Attributes;
using Core.Container.Build;
using Xunit;

namespace Mobile.Tests.Container
{
    /// <summary>
    /// Checks that the container layer registers and resolves the way the app's modules and exported
    /// classes rely on.
    /// </summary>
    public class ContainerTests
    {
        #region Tests

        [Fact]
        public void SingleInstanceIsSharedAndAsSelfResolvesTheSameInstance()
        {
            var builder = new ContainerBuilder();
            // AsSelf also registers First as a service in its own right, and both registrations
            // share the one instance.
            builder.RegisterSingleInstance<First, IService>().AsSelf();

            using (var resolver = builder.Build())
            {
                var service = resolver.Resolve<IService>();

                Assert.IsType<First>(service);
                Assert.Same(service, resolver.Resolve<IService>());
                Assert.Same(service, resolver.Resolve<First>());
            }
        }

        [Fact]
        public void EveryRegistrationOfAServiceComesBackAsEnumerable()
        {
            var builder = new ContainerBuilder();
            builder.RegisterSingleInstance<First, IService>();
            builder.RegisterSingleInstance<Second, IService>();
            // Lifetimes may differ across registrations, and the list still holds one instance of
            // each.
            builder.RegisterInstancePerDependency<Third, IService>();

            using (var resolver = builder.Build())
            {
                var types = resolver.Resolve<IEnumerable<IService>>().Select(service => service.GetType());

                // The list follows registration order.
                Assert.Equal(new[] { typeof(First), typeof(Second), typeof(Third) }, types);
            }
        }

        [Fact]
        public void OpenGenericSingleInstanceResolvesClosed()
        {
            var builder = new ContainerBuilder();
            // One open registration serves every closed ISettings<T>, and each closed type gets
            // its own single instance.
            builder.RegisterSingleInstanceGeneric(typeof(Settings<>), LeftContainerOwns.Instance).As(typeof(ISettings<>));

            using (var resolver = builder.Build())
            {
                var settings = resolver.Resolve<ISettings<int>>();

                Assert.IsType<Settings<int>>(settings);
                Assert.Same(settings, resolver.Resolve<ISettings<int>>());
                // The untyped Resolve closes the same registration for string.
                Assert.IsType<Settings<string>>(resolver.Resolve(typeof(ISettings<string>)));
            }
        }

        [Fact]
        public void OpenGenericPerLifetimeScopeIsOnePerScopeAndDisposedWithIt()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstancePerLifetimeScopeGeneric(typeof(Settings<>), Owned.ByContainer).As(typeof(ISettings<>));

            using (var resolver = builder.Build())
            {
                Settings<int> scoped;
                using (var scope = resolver.BeginLifetimeScope())
                {
                    // The result is cast to the concrete type so IsDisposed can be read after the
                    // scope ends.
                    scoped = (Settings<int>)scope.Resolve<ISettings<int>>();

                    Assert.Same(scoped, scope.Resolve<ISettings<int>>());
                    // The root resolver gets its own instance, separate from the scope's.
                    Assert.NotSame(scoped, resolver.Resolve<ISettings<int>>());
                }

                // Ending the scope disposed the instance it created, because the registration is
                // Owned.ByContainer.
                Assert.True(scoped.IsDisposed);
            }
        }

        [Fact]
        public void RegisterExportsFindsExportsWithoutKeyAndKeyedOnesOnlyWithTheirKey()
        {
            var builder = new ContainerBuilder();
            // Scans this assembly for Export attributes. Unkeyed exports are registered, and keyed
            // ones are left out.
            builder.RegisterExports(typeof(ContainerTests).Assembly);

            using (var resolver = builder.Build())
            {
                var exported = resolver.Resolve<IExported>();

                Assert.IsType<Exported>(exported);
                // PerDependency gives a new instance on each resolve.
                Assert.NotSame(exported, resolver.Resolve<IExported>());
                // The keyed export is absent from the root, so the list is empty.
                Assert.Empty(resolver.Resolve<IEnumerable<IKeyed>>());

                // Registering exports again inside a new scope, this time with the key, adds
                // ChartExported to that scope.
                using (var chart = resolver.BeginLifetimeScope(scope => scope.RegisterExports(typeof(ContainerTests).Assembly, "Chart")))
                {
                    Assert.IsType<ChartExported>(chart.Resolve<IKeyed>());
                    // The keyed scan inside the scope does not add a second IExported beside the
                    // root's.
                    Assert.Single(chart.Resolve<IEnumerable<IExported>>());
                }
            }
        }

        [Fact]
        public void AutomaticFactoriesCreateNewInstancesAndPassTheirArgument()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstancePerDependency<First, IService>();
            builder.RegisterInstancePerDependency<Named, INamed>();

            using (var resolver = builder.Build())
            {
                // IFactory<IService> is never registered; the container builds it from the
                // IService registration.
                var factory = resolver.Resolve<IFactory<IService>>();
                var first = factory.Create();

                Assert.IsType<First>(first);
                Assert.NotSame(first, factory.Create());

                // The string argument fills the name parameter of Named, and its IService is
                // resolved from the container.
                var named = resolver.Resolve<IFactory<string, INamed>>().Create("chart");

                Assert.Equal("chart", named.Name);
                Assert.IsType<First>(named.Service);
            }
        }

        #endregion

        #region Test types

        private interface IService
        {
        }

        private sealed class First : IService
        {
        }

        private sealed class Second : IService
        {
        }

        private sealed class Third : IService
        {
        }

        private interface ISettings<T>
        {
        }

        /// <summary>
        /// Records Dispose so the scope test can confirm that the container disposed it.
        /// </summary>
        private sealed class Settings<T> : ISettings<T>, IDisposable
        {
            public bool IsDisposed { get; private set; }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }

        private interface IExported
        {
        }

        /// <summary>
        /// An unkeyed per-dependency export, picked up by any RegisterExports call on this
        /// assembly.
        /// </summary>
        [Export(InstanceKind.PerDependency, typeof(IExported))]
        private sealed class Exported : IExported
        {
        }

        private interface IKeyed
        {
        }

        /// <summary>
        /// A scoped export under the Chart key, registered only when RegisterExports is given that
        /// key.
        /// </summary>
        [Export(InstanceKind.Scoped, "Chart", typeof(IKeyed))]
        private sealed class ChartExported : IKeyed
        {
        }

        private interface INamed
        {
            string Name { get; }

            IService Service { get; }
        }

        private sealed class Named : INamed
        {
            /// <summary>
            /// Takes one string, supplied by the factory's argument, and one service, supplied by
            /// the container.
            /// </summary>
            public Named(string name, IService service)
            {
                Name = name;
                Service = service;
            }

            public string Name { get; }

            public IService Service { get; }
        }

        #endregion
    }
}
