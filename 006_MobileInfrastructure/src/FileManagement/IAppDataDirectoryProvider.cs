namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// The app's directories on the device.
    /// </summary>
    public interface IAppDataDirectoryProvider
    {
        /// <summary>
        /// Where the app keeps files that the device may delete when it runs short of space.
        /// </summary>
        string CacheDirectory { get; }
    }
}
