namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    /// <summary>
    /// A warning shown before copying starts; an error one stops the start.
    /// </summary>
    public interface IWarningViewModel
    {
        bool IsError { get; }
    }
}
