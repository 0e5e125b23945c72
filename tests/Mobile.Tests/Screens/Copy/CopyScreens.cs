using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Common.Domain;
using Common.Domain.Application;
using Common.Domain.Copy.Accounts;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Tests.Copy;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Tests.Screens.Copy
{
    /// <summary>
    /// The copy app's container as its screens reach it: a "Copy" scope over the app's containers,
    /// with the copy-trading server's strategies and accounts given by the tests.
    /// </summary>
    internal static class CopyScreens
    {
        public static readonly TestStrategyProvidersService Strategies = new TestStrategyProvidersService();

        public static readonly TestCopyAccounts Accounts = new TestCopyAccounts();

        public static readonly TestDialogs Dialogs = new TestDialogs();

        public static readonly IResolver Copy = ScreenHost.Containers.App.BeginLifetimeScope(scope =>
        {
            scope.RegisterExports(typeof(AssemblyModule).Assembly, "Copy");
            scope.RegisterInstance<IStrategyProvidersService>(Strategies);
            scope.RegisterInstance<ICopyAccountsService>(Accounts);
            scope.RegisterInstance<IDialogService>(Dialogs);
        });

        /// <summary>
        /// A resumed activity over the app's containers and the copy scope, for a view or dialog shown
        /// on its own.
        /// </summary>
        public static TActivity Resumed<TActivity>() where TActivity : Activity, new()
        {
            (RootResolver.Instance, Resolver.Instance) = (ScreenHost.Containers.Root, Copy);
            return ScreenHost.Resume(new TActivity());
        }
    }

    /// <summary>
    /// The copy-trading server's accounts and investments, as a test sets them.
    /// </summary>
    public sealed class TestCopyAccounts : ICopyAccountsService
    {
        public IReadOnlyList<CopyParentAccount> ParentAccounts { get; set; } = Array.Empty<CopyParentAccount>();

        public IReadOnlyList<CopyInvestment> Investments { get; set; } = Array.Empty<CopyInvestment>();

        public event Action Changed;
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
