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
    }
}
