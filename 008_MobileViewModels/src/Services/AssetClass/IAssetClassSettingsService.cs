using Common.Domain.Application.Events;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// Gives the settings of each asset class.
    /// </summary>
    public interface IAssetClassSettingsService
    {
        IAssetClassSettings GetSettings(IAssetClass assetClass);

        IEvent<IAssetClassTradingModeChangedEventListener> TradingModeChangedEvent { get; }
    }
}
