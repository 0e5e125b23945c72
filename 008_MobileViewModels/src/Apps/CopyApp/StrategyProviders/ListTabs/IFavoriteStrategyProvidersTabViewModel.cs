namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The tab of the user's favourite strategies, searched by name on the device.
    /// </summary>
    public interface IFavoriteStrategyProvidersTabViewModel : IStrategyProvidersTabViewModel
    {
        bool IsLoading { get; }
    }
}
