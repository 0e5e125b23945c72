/*
 * Supplies a follower's ROI series for a chart, starting with a two-point zero line and replacing
 * it whenever a fetch succeeds. The constructor seeds Rois, hooks the ready events of the ROI and
 * time services, and starts a load. Each start goes through one singular async operation that runs
 * UpdateRoiAsync, which fetches for the current period and server time, normalizes the result and
 * raises Updated. Changing StrategyRoiPeriod on the main thread starts another load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Copy.Roi;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(FollowerRoiDataSource))]
    public sealed class FollowerRoiDataSource : IRoiDataSource
    {
        private readonly IFollower _follower;
        private readonly IFollowerRoiService _followerRoiService;
        private readonly ILocalTimeService _localTimeService;
        private readonly ITimeService _timeService;
        private readonly ISingularAsyncOperation _updateRoiOperation;
        private readonly IUserTimeService _userTimeService;
        private StrategyRoiPeriod _historyLoadingPeriod;

        public FollowerRoiDataSource(
            IFollowerRoiService followerRoiService,
            IFollower follower,
            StrategyRoiPeriod historyLoadingPeriod,
            ITimeService timeService,
            IUserTimeService userTimeService,
            ILocalTimeService localTimeService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _follower = follower;
            _timeService = timeService;
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _followerRoiService = followerRoiService;
            // Every refresh path goes through this one operation via StartUpdateRoi.
            _updateRoiOperation = singularAsyncOperationFactory.Create(UpdateRoiAsync);
            // Needs _follower, _userTimeService and _localTimeService, which are assigned just
            // above.
            Rois = GetDefaultRoiWithValue();
            // Set before StartUpdateRoi below because UpdateRoiAsync reads it through
            // StrategyRoiPeriod.
            _historyLoadingPeriod = historyLoadingPeriod;

            // A load tried before both services are ready returns early, so these events retry it
            // once readiness changes.
            _followerRoiService.IsReadyChanged += StartUpdateRoi;
            _timeService.IsReadyChanged += StartUpdateRoi;

            StartUpdateRoi();
        }

        public IReadOnlyList<Roi> Rois { get; private set; }

        /// <summary>
        /// An all-zero series, including the seeded default, yields default. Since All is true for
        /// an empty list, Last is never called on an empty list.
        /// </summary>
        public Roi PeriodRoi => AreRoisEmpty(Rois)
            ? default
            : Rois.Last();

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get
            {
                ThreadAssert.IsMain();
                return _historyLoadingPeriod;
            }

            set
            {
                ThreadAssert.IsMain();
                if (value == _historyLoadingPeriod)
                {
                    return;
                }

                _historyLoadingPeriod = value;
                StartUpdateRoi();
            }
        }

        public event Action Updated;

        private void StartUpdateRoi()
        {
            _updateRoiOperation.Start(null);
        }

        private async Task UpdateRoiAsync(IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            // Leaves Rois unchanged when either service is not ready or the server clock has no
            // value yet.
            if (_followerRoiService.IsNotReady() || _timeService.IsNotReady() || !_timeService.ServerUtcNow.HasValue)
            {
                return;
            }

            DateTime now = _timeService.ServerUtcNow.Value;
            Roi[] rois = await _followerRoiService.GetRoiAsync(_follower, StrategyRoiPeriod, now, cancellationToken).HandleCancellationForNullable();
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            // A null result keeps the previous series rather than clearing it.
            if (rois == null)
            {
                return;
            }

            Rois = UpdateRoiIfNeeded(rois);
            Updated.Raise();
        }

        private static bool AreRoisEmpty(IReadOnlyList<Roi> rois)
        {
            return rois.All(r => r.RoiValueInPercent == 0);
        }

        private IReadOnlyList<Roi> GetDefaultRoiWithValue()
        {
            DateTime now = _localTimeService.LocalNow;
            DateTime startCopyingDate = _userTimeService.UtcToUserTime(_follower.StartCopyingUtcDateTime);

            return new List<Roi>
            {
                new Roi(startCopyingDate, 0),
                new Roi(now, 0)
            };
        }

        /// <summary>
        /// Guarantees at least two points. Two or more are returned as they are, and none gives the
        /// zero default. A single point becomes a line from zero at the copy start to its value at
        /// local now: for one Roi of 12.5 the result is (start, 0) and (now, 12.5), and the point's
        /// own date is dropped.
        /// </summary>
        private IReadOnlyList<Roi> UpdateRoiIfNeeded(IReadOnlyList<Roi> rois)
        {
            if (rois.Count > 1)
            {
                return rois;
            }

            if (rois.Count == 0)
            {
                return GetDefaultRoiWithValue();
            }

            double initialRoiPercent = rois.Single().RoiValueInPercent;
            DateTime now = _localTimeService.LocalNow;
            DateTime startCopyingDate = _userTimeService.UtcToUserTime(_follower.StartCopyingUtcDateTime);

            return new List<Roi>
            {
                new Roi(startCopyingDate, 0),
                new Roi(now, initialRoiPercent)
            };
        }

        /// <summary>
        /// Removes both ready handlers added in the constructor and disposes the update operation.
        /// </summary>
        public void Dispose()
        {
            _followerRoiService.IsReadyChanged -= StartUpdateRoi;
            _timeService.IsReadyChanged -= StartUpdateRoi;
            _updateRoiOperation.Dispose();
        }
    }
}
