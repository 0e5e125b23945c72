namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    /// <summary>
    /// A neutral signal's sheet: its head, the two levels the price moves between and the levels
    /// setting; it proposes no trade.
    /// </summary>
    public interface IBbspNeutralTargetChartSheetContentViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }

        BbspNeutralTargetChartSheetContentViewModel PricesViewModel { get; }

        BbspTargetSettingsViewModel SettingsViewModel { get; }
    }
}
