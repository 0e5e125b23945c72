using System;
using System.Collections.Generic;

namespace Common.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderDetails
    {
        /// <summary>
        /// When the strategy was created, in UTC.
        /// </summary>
        DateTime CreationUtcTime { get; }

        /// <summary>
        /// The time-weighted return of each period the server reports, at most one per period.
        /// </summary>
        IReadOnlyList<StrategyProviderPeriodRoi> PeriodTwroi { get; }
    }
}
