/*
 * Supplies ROI chart data for one strategy provider. It starts with a flat two-point default line.
 * It then loads points from the ROI service through a singular async operation, which starts at
 * construction, on each readiness change of the ROI or time service, and whenever the period
 * changes. Results with fewer than two points become a two-point line running from the strategy's
 * creation time, or from the period start, to local now. Updated is raised after each load that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Roi;
using Common.Domain.Extensions;
using Common.Domain.Extensions.Copy;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(StrategyProviderRoiDataSource))]
    public sealed class StrategyProviderRoiDataSource : IRoiDataSource
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyProviderRoiService _strategyProviderRoiService;
        private readonly ITimeService _timeService;
        private readonly ISingularAsyncOperation _updateRoiOperation;
        private readonly IUserTimeService _userTimeService;
        private StrategyRoiPeriod _statisticPeriod;

        public StrategyProviderRoiDataSource(IStrategyProviderRoiService strategyProviderRoiService, IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, ITimeService timeService, IUserTimeService userTimeService, ILocalTimeService localTimeService, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _strategyProviderRoiService = strategyProviderRoiService;
            _timeService = timeService;
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _updateRoiOperation = singularAsyncOperationFactory.Create(UpdateRoiAsync);

            _strategyProvider = strategyProvider;
            // The period is set first: without details the default line's start depends on it.
            _statisticPeriod = strategyRoiPeriod;
            Rois = GetDefaultRoiWithValue();

            _strategyProviderRoiService.IsReadyChanged += StartUpdateRoi;
            _timeService.IsReadyChanged += StartUpdateRoi;
            StartUpdateRoi();
        }

        public event Action Updated;

        public IReadOnlyList<Roi> Rois { get; private set; }

        public Roi PeriodRoi
        {
            get
            {
                // When Details is null, or no entry matches the period, the ROI falls back to
                // zero; SingleOrDefault throws if two entries share the same period.
                var periodRoi = _strategyProvider.Details?.PeriodTwroi
                    .SingleOrDefault(periodRoi => periodRoi.TimeFrameRoi == _statisticPeriod);

                var roi = periodRoi?.Roi ?? decimal.Zero;

                // The returned point has a default DateTime; only its value comes from the stored
                // period ROI.
                return new Roi(default(DateTime), roi.RoiValueInRateToPercent());
            }
        }

        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get
            {
                ThreadAssert.IsMain();
                return _statisticPeriod;
            }
            set
            {
                ThreadAssert.IsMain();

                // Setting the same period again does not start a reload.
                if (value == _statisticPeriod)
                {
                    return;
                }

                _statisticPeriod = value;
                StartUpdateRoi();
            }
        }

        private void StartUpdateRoi()
        {
            _updateRoiOperation.Start();
        }

        private async Task UpdateRoiAsync(IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            // Returns without touching Rois or raising Updated; a later readiness change starts
            // the operation again.
            if (_strategyProviderRoiService.IsNotReady() || _timeService.IsNotReady() || _timeService.ServerUtcNow == null)
            {
                return;
            }

            var rois = await _strategyProviderRoiService.GetRoiAsync(_strategyProvider, StrategyRoiPeriod, cancellationToken)
                .HandleCancellationForNullable();

            // A cancelled or null result leaves the current points as they are.
            if (cancellationToken.IsCanceled || rois == null)
            {
                return;
            }

            // Rois is replaced before Updated is raised, so listeners read the new list.
            Rois = UpdateRoiIfNeeded(rois);
            Updated.Raise();
        }

        private IReadOnlyList<Roi> GetDefaultRoiWithValue()
        {
            var localNow = _localTimeService.LocalNow;
            // The start is the strategy's creation time in user time if known, otherwise local
            // midnight minus the period length. Example: a period of seven days at 10:00 starts at
            // midnight seven days earlier.
            var startTime = _userTimeService.UtcToUserTime(_strategyProvider.Details?.CreationUtcTime) ?? localNow.Date.Subtract(StrategyRoiPeriod.ToTimeSpan());

            return new List<Roi>
            {
                new Roi(startTime, 0),
                new Roi(localNow, 0),
            };
        }

        private IReadOnlyList<Roi> UpdateRoiIfNeeded(IReadOnlyList<Roi> rois)
        {
            // Two or more points are shown as the service returned them.
            if (rois.Count > 1)
            {
                return rois;
            }

            if (rois.Count == 0)
            {
                return GetDefaultRoiWithValue();
            }

            // A single point becomes a line from 0 at the start time to its value at now; for
            // example, 12.5 gives (start, 0) and (now, 12.5).
            var roiValue = rois.Single().RoiValueInPercent;
            var localNow = _localTimeService.LocalNow;
            var startTime = _userTimeService.UtcToUserTime(_strategyProvider.Details?.CreationUtcTime) ?? localNow.Date.Subtract(StrategyRoiPeriod.ToTimeSpan());

            return new List<Roi>
            {
                new Roi(startTime, 0),
                new Roi(localNow, roiValue),
            };
        }

        public void Dispose()
        {
            // Handlers are removed before the operation is disposed, so no readiness event can
            // start it afterwards.
            _strategyProviderRoiService.IsReadyChanged -= StartUpdateRoi;
            _timeService.IsReadyChanged -= StartUpdateRoi;
            _updateRoiOperation.Dispose();
        }
    }
}
