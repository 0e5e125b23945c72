using Mobile.ViewModels.Apps;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    /// <summary>
    /// The root screen of the trade app, with its tabs.
    /// </summary>
    public interface ITradeAppViewModel : IAppViewModel
    {}
}
