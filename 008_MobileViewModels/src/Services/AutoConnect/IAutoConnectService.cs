namespace Mobile.ViewModels.Services.AutoConnect
{
    /// <summary>
    /// Signs in at start with the sign-in saved on the device.
    /// </summary>
    public interface IAutoConnectService
    {
        /// <summary>
        /// True when a sign-in is saved.
        /// </summary>
        bool CanAutoConnect { get; }

        /// <summary>
        /// Starts signing in with the saved sign-in.
        /// </summary>
        void AutoConnect();
    }
}
