/*
 * Drives FollowerRoiDataSource, which builds ROI chart points for a follower. Until an answer
 * arrives it shows a flat line at zero from the copy start in user time to local now. It asks the
 * ROI service for the selected period once that service and the time service are both ready and
 * the server time is known. The test ROI service records each request, and Answer completes one
 * and calls RunPending on the test main thread, after which the result is expected on Rois and
 * PeriodRoi. Every test enters the main thread first, and Updated is counted to see which answers
 * were published.
 */
using System;
using System.Linq;
using Common.Domain.Async;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Xunit;

namespace Mobile.Tests.Copy
{
    public sealed class FollowerRoiDataSourceTests
    {
        /// <summary>
        /// A fixed copy start and a fixed server time let the tests compute the expected points,
        /// and every request must carry that server time.
        /// </summary>
        private static readonly DateTime StartCopyingUtc = new DateTime(2024, 1, 10, 8, 0, 0);
        private static readonly DateTime ServerUtcNow = new DateTime(2024, 3, 15, 8, 30, 0);

        private readonly TestMainThread _mainThread = new TestMainThread();
        private readonly TestClock _clock = new TestClock();
        private readonly TestFollower _follower = new TestFollower(StartCopyingUtc);
        private readonly TestFollowerRoiService _roiService = new TestFollowerRoiService();
        private readonly TestTimeService _timeService = new TestTimeService { ServerUtcNow = ServerUtcNow };
        /// <summary>
        /// Counts Updated events; a count that stays at 1 after later answers shows those answers
        /// published nothing.
        /// </summary>
        private int _updatedCount;

        /// <summary>
        /// The start of every expected line is the copy start shifted by the clock's user offset.
        /// </summary>
        private DateTime UserStart => StartCopyingUtc + TestClock.UserOffset;

        /// <summary>
        /// The one test clock fills both clock parameters, and a real operation factory makes each
        /// period change cancel the earlier request.
        /// </summary>
        private FollowerRoiDataSource Create(StrategyRoiPeriod period = StrategyRoiPeriod.OneMonth)
        {
            var dataSource = new FollowerRoiDataSource(_roiService, _follower, period, _timeService, _clock, _clock,
                new SingularAsyncOperationFactory(new PrivateCancellationTokenFactory()));
            dataSource.Updated += () => _updatedCount++;
            return dataSource;
        }

        private void MakeReady()
        {
            _roiService.IsReady = true;
            _timeService.IsReady = true;
        }

        /// <summary>
        /// Requests are indexed in the order they were asked. Because rois is a params array,
        /// Answer(1, null) passes null as the whole answer.
        /// </summary>
        private void Answer(int request, params Roi[] rois)
        {
            _roiService.Requests[request].Request.Answer.SetResult(rois);
            _mainThread.RunPending();
        }

        [Fact]
        public void UntilTheServicesAreReadyItShowsAFlatLineFromCopyStartInUserTimeToNow()
        {
            using var main = _mainThread.Enter();
            // Only the time service is ready, so nothing is asked and the line lies flat at zero.
            _timeService.IsReady = true;
            using var dataSource = Create();

            Assert.Empty(_roiService.Requests);
            Assert.Equal(new[] { new Roi(UserStart, 0), new Roi(_clock.LocalNow, 0) }, dataSource.Rois);
            Assert.Equal(default, dataSource.PeriodRoi);
        }

        [Fact]
        public void WhenBothServicesAreReadyItAsksForThePeriodUpToServerTimeAndShowsTheAnswer()
        {
            using var main = _mainThread.Enter();
            using var dataSource = Create(StrategyRoiPeriod.ThreeMonths);
            // Readiness that arrives after construction is what triggers the request.
            MakeReady();

            var (follower, request) = _roiService.Requests.Last();
            Assert.Same(_follower, follower);
            Assert.Equal(StrategyRoiPeriod.ThreeMonths, request.Period);
            Assert.Equal(ServerUtcNow, request.ServerUtcNow);

            var rois = new[] { new Roi(UserStart, 0), new Roi(UserStart.AddDays(20), 4.5), new Roi(UserStart.AddDays(40), -1.25) };
            // Several points are shown exactly as returned, and PeriodRoi is the last point,
            // -1.25.
            Answer(_roiService.Requests.Count - 1, rois);

            Assert.Equal(rois, dataSource.Rois);
            Assert.Equal(rois[2], dataSource.PeriodRoi);
            Assert.Equal(1, _updatedCount);
        }

        [Fact]
        public void UnknownServerTimeAsksNothing()
        {
            using var main = _mainThread.Enter();
            // With no server time nothing is asked, even though both services are ready.
            _timeService.ServerUtcNow = null;
            MakeReady();
            using var dataSource = Create();

            Assert.Empty(_roiService.Requests);
        }

        [Fact]
        public void ASinglePointBecomesALineFromZeroAtCopyStartToItsValueNow()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create();

            // The lone point's own time is ignored, and the line runs from zero at the copy start
            // to 12.5 at local now.
            Answer(0, new Roi(ServerUtcNow, 12.5));

            Assert.Equal(new[] { new Roi(UserStart, 0), new Roi(_clock.LocalNow, 12.5) }, dataSource.Rois);
            Assert.Equal(12.5, dataSource.PeriodRoi.RoiValueInPercent);
        }

        [Fact]
        public void NoPointsGiveTheFlatLineAndAZeroPeriodRoi()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create();

            // An empty answer still raises Updated, and it gives the flat line and a default
            // PeriodRoi.
            Answer(0);

            Assert.Equal(new[] { new Roi(UserStart, 0), new Roi(_clock.LocalNow, 0) }, dataSource.Rois);
            Assert.Equal(default, dataSource.PeriodRoi);
            Assert.Equal(1, _updatedCount);
        }

        [Fact]
        public void ANullOrCancelledAnswerKeepsThePointsShown()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create();
            Answer(0, new Roi(UserStart, 0), new Roi(_clock.LocalNow, 3));
            var shown = dataSource.Rois;

            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneWeek;
            // Requests 1 and 2 come from the two period changes. A null result and a cancelled
            // task both keep the same list instance and raise no Updated.
            Answer(1, null);
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneDay;
            _roiService.Requests[2].Request.Answer.SetCanceled();
            _mainThread.RunPending();

            Assert.Same(shown, dataSource.Rois);
            Assert.Equal(1, _updatedCount);
        }

        [Fact]
        public void ANewPeriodAsksAgainAndTheStaleAnswerIsDropped()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            using var dataSource = Create(StrategyRoiPeriod.OneMonth);
            var first = _roiService.Requests.Single().Request;

            // Selecting the current period again asks nothing.
            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneMonth;
            Assert.Single(_roiService.Requests);

            dataSource.StrategyRoiPeriod = StrategyRoiPeriod.OneYear;
            var second = _roiService.Requests.Last().Request;
            Assert.Equal(StrategyRoiPeriod.OneYear, second.Period);
            Assert.True(first.CancellationToken.IsCanceled);
            Assert.False(second.CancellationToken.IsCanceled);

            var yearRois = new[] { new Roi(UserStart, 0), new Roi(_clock.LocalNow, 20) };
            Answer(1, yearRois);
            // The late answer to the cancelled first request is dropped.
            first.Answer.SetResult(new[] { new Roi(UserStart, 0), new Roi(_clock.LocalNow, 5) });
            _mainThread.RunPending();

            Assert.Equal(yearRois, dataSource.Rois);
            Assert.Equal(1, _updatedCount);
        }

        [Fact]
        public void AfterDisposeReadinessChangesAskNothingAndThePendingRequestIsCancelled()
        {
            using var main = _mainThread.Enter();
            MakeReady();
            var dataSource = Create();
            var pending = _roiService.Requests.Single().Request;

            // Dispose cancels the pending request, and readiness set afterwards asks nothing more.
            dataSource.Dispose();
            MakeReady();

            Assert.True(pending.CancellationToken.IsCanceled);
            Assert.Single(_roiService.Requests);
        }
    }
}
