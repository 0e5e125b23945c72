namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
    /// <summary>
    /// The device's file provider, which lets other apps open the app's files.
    /// </summary>
    public interface IFileProviderWrapper
    {
        /// <summary>
        /// The content URI under which other apps open the file at the path.
        /// </summary>
        string GetUriForFile(string path);
    }
}
