using System;

namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// An investment that copies a strategy.
    /// </summary>
    public interface IFollower
    {
        /// <summary>
        /// When the copying started, in UTC.
        /// </summary>
        DateTime StartCopyingUtcDateTime { get; }

        FollowerStatus Status { get; }

        /// <summary>
        /// Whether the copy's losses went over its collateral.
        /// </summary>
        bool IsCollateralOver { get; }
    }
}
