using System.Collections.Generic;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// What is saved of the asset class settings: the trading mode of each asset class the user
    /// has chosen one for, by asset class id.
    /// </summary>
    public class AssetsSettingsMemento
    {
        public Dictionary<int, TradingModeMemento> AssetClasses { get; set; } = new Dictionary<int, TradingModeMemento>();
    }
}
