namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// The platform the app runs on.
    /// </summary>
    public interface IPlatformKindProvider
    {
        bool IsAndroid { get; }

        bool IsIos { get; }

        bool IsIos13OrAbove { get; }

        bool IsMac { get; }

        /// <summary>
        /// The platform's name as the app's web requests pass it.
        /// </summary>
        string GetStringForGetRequest();
    }
}
