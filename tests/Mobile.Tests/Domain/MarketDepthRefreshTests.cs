/*
 * Resolves the scheduled market-depth refresh service from the container built from its assembly's
 * exports, with a recording refresh service in place. An added symbol is refreshed at once and
 * then again by a background loop. A removed symbol drops out of the loop, and the loop stops when
 * the refresh service is no longer ready. The loop runs on another thread, so the checks poll with
 * WaitFor instead of asserting right away.
 */
using System;
using System.Threading;
using Common.Domain.Symbols.MarketDepth.Cached;
using Xunit;
using ContainerBuilder = Core.Container.ContainerBuilder;

namespace Mobile.Tests.Domain
{
    public class MarketDepthRefreshTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            // Polls for up to ten seconds and returns false on timeout, so Assert.True fails
            // instead of the test hanging.
            return SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(10));
        }

        private static IMarkedDepthScheduledRefreshService CreateService(TestMarketDepthRefreshService refreshService)
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(MarkedDepthScheduledRefreshService).Assembly);
            // Registers the recording stub as IMarketDepthRefreshService, so every refresh the
            // resolved service makes can be counted.
            builder.RegisterInstance<IMarketDepthRefreshService>(refreshService).As<IMarketDepthRefreshService>();
            return builder.Build().Resolve<IMarkedDepthScheduledRefreshService>();
        }

        [Fact]
        public void AddedSymbolsAreRefreshedAtOnceThenInTurn()
        {
            var refreshService = new TestMarketDepthRefreshService { IsReady = true };
            using var service = CreateService(refreshService);
            var eurUsd = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"));
            var gbpUsd = new TestSymbol(new TestAsset("GBP"), new TestAsset("USD"));

            service.AddSymbol(eurUsd);
            service.AddSymbol(gbpUsd);
            // The first refresh happens inside AddSymbol itself, so it is counted without waiting.
            Assert.Equal(1, refreshService.CountOf(eurUsd));
            Assert.Equal(1, refreshService.CountOf(gbpUsd));

            Assert.True(WaitFor(() => refreshService.CountOf(eurUsd) == 2));
            Assert.True(WaitFor(() => refreshService.CountOf(gbpUsd) == 2));

            service.RemoveSymbol(eurUsd);
            Assert.True(WaitFor(() => refreshService.CountOf(gbpUsd) == 3));
            // After removal, eurUsd stays at two refreshes while gbpUsd gets its third.
            Assert.Equal(2, refreshService.CountOf(eurUsd));
        }

        [Fact]
        public void GoingNotReadyStopsTheLoop()
        {
            var refreshService = new TestMarketDepthRefreshService { IsReady = true };
            using var service = CreateService(refreshService);
            var eurUsd = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"));

            service.AddSymbol(eurUsd);
            refreshService.IsReady = false;

            // Two refresh intervals would have been long enough for the loop to refresh again if
            // it were still running.
            Thread.Sleep(RefreshMarketDepthLoop.RefreshInterval * 2);
            Assert.Equal(1, refreshService.CountOf(eurUsd));
        }
    }
}
