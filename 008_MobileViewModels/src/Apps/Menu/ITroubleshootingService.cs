namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The device's troubleshooting page, listing the state of the app's connections.
    /// </summary>
    public interface ITroubleshootingService
    {
        void ShowTroubleshooting();
    }
}
