using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Common.Domain;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Application;
using Core.Container;
using System.Runtime.CompilerServices;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Tests.Copy;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Tests.Screens.Copy
{
    /// <summary>
    /// The copy app's container as its screens reach it: the app's exports, with the copy-trading
    /// server's strategies given by <see cref="Strategies"/>.
    /// </summary>
    internal static class CopyScreens
    {
        public static readonly TestStrategyProvidersService Strategies = new TestStrategyProvidersService();

        public static readonly IResolver Copy;

        static CopyScreens()
        {
            // The host's start first, then the app's exports over it, as the running app has them.
            RuntimeHelpers.RunClassConstructor(typeof(ScreenHost).TypeHandle);
            _ = Android.App.Application.Context ?? new Android.App.Application();
            var app = typeof(AssemblyModule).Assembly;
            var builder = new ContainerBuilder();
            builder.RegisterExports(app);
            builder.RegisterModule(new Mobile.Droid.miriNex.AssemblyModule());
            builder.RegisterInstance<IBindingBehaviorFactory>(new BindingBehaviorFactory(null, new BindingSetFactory()));
            builder.RegisterInstance<ITopViewModelService>(new TopViewModel());
            builder.RegisterInstance<IStrategyProvidersService>(Strategies);
            var container = builder.Build();
            RootResolver.Instance = container;
            Resolver.Instance = container;
            Copy = container.BeginLifetimeScope(scope => scope.RegisterExports(app, "Copy"));
        }

        public static IEnumerable<View> Descendants(this View view) =>
            view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).SelectMany(c => c.Descendants().Prepend(c)) : Enumerable.Empty<View>();

        /// <summary>
        /// The start's top screen: nothing shown on top.
        /// </summary>
        private sealed class TopViewModel : ITopViewModelService
        {
            public INavigatableViewModel NavigatableViewModel => null;
            public Type TypeOfNavigatableViewModel => null;
            public IViewModel UIThreadCurrentTabViewModel => null;
        }
    }

    /// <summary>
    /// The copy-trading server's strategies: it searches their names and keeps the favourites.
    /// </summary>
    public sealed class TestStrategyProvidersService : IStrategyProvidersService
    {
        public List<TestStrategyProvider> All { get; } = new List<TestStrategyProvider>();

        public event Action FavoritesChanged;

        public Task<IReadOnlyList<IStrategyProvider>> GetStrategyProvidersAsync(string searchText, int skip, int count, IPublicCancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<IStrategyProvider>>(All.Where(s => s.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase)).Skip(skip).Take(count).ToList());

        public Task<IReadOnlyList<IStrategyProvider>> GetFavoritesAsync(IPublicCancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<IStrategyProvider>>(All.Where(s => s.IsFavorite).ToList());

        public Task SetIsFavoriteAsync(IStrategyProvider strategyProvider, bool isFavorite)
        {
            var index = All.IndexOf((TestStrategyProvider)strategyProvider);
            All[index] = All[index] with { IsFavorite = isFavorite };
            FavoritesChanged?.Invoke();
            return Task.CompletedTask;
        }
    }
}
