namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// Listener of <see cref="IAssetClassSettingsService.TradingModeChangedEvent"/>.
    /// </summary>
    public interface IAssetClassTradingModeChangedEventListener
    {
    }
}
