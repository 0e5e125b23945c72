using System;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Async;
using Common.Domain.CId;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Tests.Screens.Trade;
using Mobile.Tests.Start;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Services.Navigation;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The copy screens, opened by name in the signed-in app, on the copy-trading part of the
    /// servers' stand-in started in-process.
    /// </summary>
    public sealed class CopyTradingTests : IDisposable
    {
        private readonly Hub _hub;

        public CopyTradingTests()
        {
            var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
            _hub = new Hub(0, new CIdServer(state), new CopyServer(state));
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _hub.Dispose();
            MainApplication.ProxyPort = 443;
        }

        /// <summary>
        /// Signs in, kept for the next start, and waits for the copy link's own sign-in.
        /// </summary>
        private static MainActivity SignIn()
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, "anna@example.com", "anna-pw");
            form.FindViewById<CheckBox>(Resource.Id.keepMeLoggedInCheckBox).PerformClick();
            var app = Resolver.Instance;
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            var copy = StartTests.WaitFor(() => Resolver.Instance != app ? Resolver.Instance.Resolve<ICopyConnectionManager>() : null);
            Assert.NotNull(StartTests.WaitFor(() => copy.ConnectionState == CIdMainConnectionState.Authenticated ? copy : null));
            return activity;
        }

        /// <summary>
        /// Navigates to the view model by name, as the app does, and gives its screen once shown.
        /// </summary>
        private static T Open<T>(MainActivity activity, Type viewModelType) where T : Fragment
        {
            MainThread.TaskFactory.StartNew(() => Resolver.Instance.Resolve<INavigationService>().Push(viewModelType)).Wait();
            return StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<T>().FirstOrDefault(f => f.View != null));
        }

        private static string[] Names(View list, int count) => StartTests.WaitFor(() =>
            OrderScreensTests.All<TextView>(list, Resource.Id.strategyProviderNameTextView).Select(v => v.Text).ToArray() is { } names && names.Length == count ? names : null);

        [Fact]
        public void AStrategyMadeAFavouriteShowsInTheFavouritesTab()
        {
            var activity = SignIn();
            var strategies = Open<FilteredStrategyProvidersTabView>(activity, typeof(IFilteredStrategyProvidersTabViewModel)).View.FindViewById<ViewGroup>(Resource.Id.filteredStrategyProvidersListView);
            Assert.Equal(new[] { "Gold Trend", "Euro Swing", "Golden Cross" }, Names(strategies, 3));

            OrderScreensTests.All<ImageView>(strategies, Resource.Id.strategyProviderFavoriteImageView).First().PerformClick();

            var favorites = Open<FavoriteStrategyProvidersTabView>(activity, typeof(IFavoriteStrategyProvidersTabViewModel)).View.FindViewById(Resource.Id.favoriteStrategyProvidersListView);
            Assert.Equal(new[] { "Gold Trend", "Silver Breakout" }, Names(favorites, 2));
            // The provider removed the other strategy: its row is covered.
            Assert.Equal(new[] { ViewStates.Gone, ViewStates.Visible }, OrderScreensTests.All<View>(favorites, Resource.Id.strategyProviderDeletedOverlay).Select(v => v.Visibility));
        }
    }
}
