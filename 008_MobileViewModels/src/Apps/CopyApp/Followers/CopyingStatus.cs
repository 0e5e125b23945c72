namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// Whether a follower copies its strategy, as its screens show it.
    /// </summary>
    public enum CopyingStatus
    {
        Disabled,
        Enabled,
        Paused,
        Pending,
        Stopping
    }
}
