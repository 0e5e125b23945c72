/*
 * Drives StrategyProviderRoiDataSource, which builds ROI chart points for a strategy provider.
 * Before any answer it draws a flat line at zero from the provider's creation time in user time.
 * When the provider has no details, the line starts at the period start before today's midnight
 * instead. PeriodRoi comes from the rates in those details, while the points are asked from the
 * ROI service once that service and the time service are ready and the server time is known. Each
 * request is recorded and answered by hand, and Updated is counted to see which answers were
 * published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Async;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Xunit;

namespace Mobile.Tests.Copy
{
    public sealed class StrategyProviderRoiDataSourceTests
    {
        private static readonly DateTime CreationUtc = new DateTime(2023, 6, 1, 12, 0, 0);

        private readonly TestMainThread _mainThread = new TestMainThread();
        private readonly TestClock _clock = new TestClock();
        private readonly TestStrategyProviderRoiService _roiService = new TestStrategyProviderRoiService();
        private readonly TestTimeService _timeService = new TestTimeService { ServerUtcNow = new DateTime(2024, 3, 15, 8, 30, 0) };
        private int _updatedCount;

        /// <summary>
        /// The start of every expected line is the provider's creation time shifted by the user
        /// offset.
        /// </summary>
        private DateTime UserCreation => CreationUtc + TestClock.UserOffset;

        /// <summary>
        /// The details hold the creation time and the per-period rates, and a period without a rate
        /// gives a zero PeriodRoi.
        /// </summary>
        private static TestStrategyProvider Provider(params StrategyProviderPeriodRoi[] periodTwroi)
            => new TestStrategyProvider(new TestStrategyProviderDetails(CreationUtc, periodTwroi));

        /// <summary>
        /// The one clock fills both clock parameters, and the real operation factory cancels each
        /// earlier request.
        /// </summary>
        private StrategyProviderRoiDataSource Create(TestStrategyProvider provider, StrategyRoiPeriod period = StrategyRoiPeriod.OneMonth)
        {
            var dataSource = new StrategyProviderRoiDataSource(_roiService, provider, period, _timeService, _clock, _clock,
                new SingularAsyncOperationFactory(new PrivateCancellationTokenFactory()));
            dataSource.Updated += () => _updatedCount++;
            return dataSource;
        }

        private void MakeReady()
        {
            _roiService.IsReady = true;
            _timeService.IsReady = true;
        }

        private void Answer(int request, IReadOnlyList<Roi> rois)
        {
            _roiService.Requests[request].Request.Answer.SetResult(rois);
            _mainThread.RunPending();
        }

        [Fact]
        public void BeforeAnyAnswerItShowsAFlatLineFromTheStrategysCreationInUserTime()
        {
            using var main = _mainThread.Enter();
            // Nothing is ready, so nothing is asked and the line lies flat at zero from the
            // creation time to local now.
            using var dataSource = Create(Provider());

            Assert.Empty(_roiService.Requests);
            Assert.Equal(new[] { new Roi(UserCreation, 0), new Roi(_clock.LocalNow, 0) }, dataSource.Rois);
        }

        [Theory]
        [InlineData(StrategyRoiPeriod.OneWeek, 7)]
        [InlineData(StrategyRoiPeriod.Max, 0)]
        public void WithoutDetailsTheLineStartsThePeriodBeforeTodaysMidnight(StrategyRoiPeriod period, int days)
        {
            using var main = _mainThread.Enter();
            // Without details the line starts the period's days before local midnight: 7 days for
            // a week and 0 for Max. PeriodRoi stays at its default.
            using var dataSource = Create(new TestStrategyProvider(null), period);

            Assert.Equal(_clock.LocalNow.Date.AddDays(-days), dataSource.Rois.First().Time);
            Assert.Equal(default, dataSource.PeriodRoi);
        }

        [Fact]
        public void PeriodRoiIsTheDetailsRateOfTheSelectedPeriodInPercentAndZeroWithoutOne()
        {
            using var main = _mainThread.Enter();
            using var dataSource = Create(Provider(
                new StrategyProviderPeriodRoi(StrategyRoiPeriod.OneMonth, 0.125m),
                new StrategyProviderPeriodRoi(StrategyRoiPeriod.OneYear, -0.5m)));

            // Rates are fractions shown in percent, so 0.125 becomes 12.5 and -0.5 becomes -50,
            // with a default time. They follow the selected period and need no request.
            Assert.Equal(new Roi(default, 12.5), dataSource.PeriodRoi);
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneYear;
            Assert.Equal(-50, dataSource.PeriodRoi.RoiValueInPercent);
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneDay;
            Assert.Equal(0, dataSource.PeriodRoi.RoiValueInPercent);
        }

        [Fact]
        public void WhenReadyItAsksForTheProviderAndPeriodAndShowsTheAnswer()
        {
            using var main = _mainThread.Enter();
            var provider = Provider();
            using var dataSource = Create(provider, StrategyRoiPeriod.SixMonths);
            MakeReady();

            // The request names the same provider and period that were given.
            var (asked, request) = _roiService.Requests.Last();
            Assert.Same(provider, asked);
            Assert.Equal(StrategyRoiPeriod.SixMonths, request.Period);

            var rois = new[] { new Roi(UserCreation, 0), new Roi(UserCreation.AddDays(3), 1.5), new Roi(_clock.LocalNow, 2) };
            Answer(_roiService.Requests.Count - 1, rois);

            Assert.Equal(rois, dataSource.Rois);
            Assert.Equal(1, _updatedCount);
        }

        [Fact]
        public void ASinglePointRunsFromZeroAtCreationAndNoneGivesTheFlatLine()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create(Provider());

            // A single point's time is replaced, and the line goes from zero at the creation time
            // to 7.25 at local now.
            Answer(0, new[] { new Roi(_clock.LocalNow.AddDays(-1), 7.25) });
            Assert.Equal(new[] { new Roi(UserCreation, 0), new Roi(_clock.LocalNow, 7.25) }, dataSource.Rois);

            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneDay;
            // An empty answer restores the flat line and still raises Updated, which makes two in
            // all.
            Answer(1, Array.Empty<Roi>());
            Assert.Equal(new[] { new Roi(UserCreation, 0), new Roi(_clock.LocalNow, 0) }, dataSource.Rois);
            Assert.Equal(2, _updatedCount);
        }

        [Fact]
        public void UnknownServerTimeOrANotReadyServiceAsksNothing()
        {
            using var main = _mainThread.Enter();
            _timeService.ServerUtcNow = null;
            MakeReady();
            using var dataSource = Create(Provider());
            // The server time becomes known, but the ROI service stops being ready, so the period
            // change asks nothing either.
            _timeService.ServerUtcNow = DateTime.UtcNow;
            _roiService.IsReady = false;
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneWeek;

            Assert.Empty(_roiService.Requests);
        }

        [Fact]
        public void ANewPeriodCancelsTheRequestBeforeItAndTheSamePeriodAsksNothing()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create(Provider());

            // Selecting the current period again asks nothing. Only the switch to Max adds a
            // request, and it cancels the first one.
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneMonth;
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.Max;

            Assert.Equal(new[] { StrategyRoiPeriod.OneMonth, StrategyRoiPeriod.Max }, _roiService.Requests.Select(r => r.Request.Period));
            Assert.True(_roiService.Requests[0].Request.CancellationToken.IsCanceled);

            // The answer to the cancelled request publishes nothing.
            Answer(0, new[] { new Roi(UserCreation, 0), new Roi(_clock.LocalNow, 9) });
            Assert.Equal(0, _updatedCount);
        }
    }
}
