/*
 * Callback contract for code that reacts when an asset class changes trading mode.
 */
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClass
{
    public interface ITradingModeChangedListener
    {
        void OnTradingModeChanged(IAssetClass assetClass);
    }
}
