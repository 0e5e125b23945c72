using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// What is saved of one asset class's settings.
    /// </summary>
    public class TradingModeMemento
    {
        public AssetClassTradingMode AssetClassTradingMode { get; set; }
    }
}
