/*
 * Wraps one strategy record from the copy-trading server in an immutable object. The object serves
 * both as the strategy and as its own details. The creation time and the per-period ROI values are
 * converted once, when the object is built, and every property just returns the stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Roi;
using Common.Domain.Copy.StrategyProviders;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Copy
{
    /// <summary>
    /// A strategy as the copy-trading server lists it, with its details.
    /// </summary>
    public sealed class StrategyProvider : IStrategyProvider, IStrategyProviderDetails
    {
        #region Construction

        public StrategyProvider(ProtoCopyStrategyProvider strategyProvider)
        {
            Id = strategyProvider.Id;
            Name = strategyProvider.Name;
            IsDeleted = strategyProvider.IsDeleted;
            IsFavorite = strategyProvider.IsFavorite;
            // The creation time arrives as Unix milliseconds and is stored as a UTC DateTime.
            CreationUtcTime = DateTimeOffset.FromUnixTimeMilliseconds(strategyProvider.CreationTimestamp).UtcDateTime;
            // Each period is cast straight from its wire number to StrategyRoiPeriod. Each ROI is
            // cast from double to decimal, and that cast throws OverflowException for NaN,
            // infinity or values outside decimal's range.
            PeriodTwroi = strategyProvider.PeriodTwroi.Select(roi => new StrategyProviderPeriodRoi((StrategyRoiPeriod)roi.Period, (decimal)roi.Roi)).ToList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The server's id of the strategy.
        /// </summary>
        public long Id { get; }

        /// <summary>
        /// Returns the same object, since this one class implements both interfaces.
        /// </summary>
        public IStrategyProviderDetails Details => this;

        public string Name { get; }

        public bool IsDeleted { get; }

        public bool IsFavorite { get; }

        public DateTime CreationUtcTime { get; }

        public IReadOnlyList<StrategyProviderPeriodRoi> PeriodTwroi { get; }

        #endregion
    }
}
