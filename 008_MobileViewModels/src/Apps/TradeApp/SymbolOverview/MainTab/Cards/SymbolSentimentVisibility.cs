namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Which sentiments card a symbol overview shows.
    /// </summary>
    public enum SymbolSentimentVisibility
    {
        OnlyPercentageOverview,
        OnlyDataView
    }
}
