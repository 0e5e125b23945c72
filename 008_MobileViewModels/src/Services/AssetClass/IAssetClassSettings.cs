using Common.Domain.Application.Events;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>
    /// The trading mode of one asset class.
    /// </summary>
    public interface IAssetClassSettings
    {
        /// <summary>
        /// The mode in use: the stored one, unless the account overrides it.
        /// </summary>
        AssetClassTradingMode TradingMode { get; }

        /// <summary>
        /// The mode the user chose, or the asset class's default.
        /// </summary>
        AssetClassTradingMode TradingModeWithoutFakeSpreadBetting { get; set; }

        Event<ITradingModeChangedListener> TradingModeChangedEvent { get; }

        IValueSourcePerDependency<AssetClassTradingMode> CreateValueSource();
    }
}
