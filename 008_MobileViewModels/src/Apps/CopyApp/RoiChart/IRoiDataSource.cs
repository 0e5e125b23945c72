/*
 * Data for a return-on-investment chart: points, one period value, a write-only period, and an
 * Updated event.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public interface IRoiDataSource: IDisposable
    {
        event Action Updated;

        IReadOnlyList<Roi> Rois { get; }
        Roi PeriodRoi { get; }
        StrategyRoiPeriod StrategyRoiPeriod { set; }
    }
}
