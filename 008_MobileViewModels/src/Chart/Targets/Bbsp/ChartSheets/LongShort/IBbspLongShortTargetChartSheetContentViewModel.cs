using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    /// <summary>
    /// A long or short signal's sheet: its head, its trade form and the levels setting.
    /// </summary>
    public interface IBbspLongShortTargetChartSheetContentViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }

        ITargetTradeViewModel TradeViewModel { get; }

        BbspTargetSettingsViewModel SettingsViewModel { get; }
    }
}
