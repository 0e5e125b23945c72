using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Roi
{
    // Inside this namespace the name Roi is the namespace itself, so the point type is aliased.
    using Roi = global::Common.Domain.Copy.Roi.Roi;

    /// <summary>
    /// Fetches a follower's return on investment from the copy-trading server. It is ready while
    /// that server can be asked.
    /// </summary>
    public interface IFollowerRoiService : IReadyStatusProvider
    {
        /// <summary>
        /// The follower's ROI points over <paramref name="period"/> up to
        /// <paramref name="serverUtcNow"/>, oldest first. The task is cancelled, or ends with
        /// null, when the request is given up.
        /// </summary>
        Task<Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod period, DateTime serverUtcNow, IPublicCancellationToken cancellationToken);
    }
}
