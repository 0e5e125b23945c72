namespace Common.Domain.Copy.Followers
{
    /// <summary>
    /// The server's status of a follower's copying.
    /// </summary>
    public enum FollowerStatus
    {
        Pending,
        Active,
        Paused,
        Stopping
    }
}
