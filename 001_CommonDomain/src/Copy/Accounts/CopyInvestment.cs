using System;
using Common.Domain.Copy.Followers;

namespace Common.Domain.Copy.Accounts
{
    /// <summary>
    /// An investment: the copy-trading account opened from a parent account, and the follower of
    /// the strategy that it copies.
    /// </summary>
    public sealed record CopyInvestment(CopyParentAccount ParentAccount, long CopyTradingAccountLogin) : IFollower
    {
        public DateTime StartCopyingUtcDateTime { get; init; }

        public FollowerStatus Status { get; init; }

        public bool IsCollateralOver { get; init; }
    }
}
