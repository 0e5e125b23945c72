namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public class SymbolOverviewViewModelParameters
    {
        public string SymbolName { get; set; }

        /// <summary>
        /// Built only to load the screen's code and data ahead of use, never shown.
        /// </summary>
        public bool IsWarmUpMode { get; set; }
    }
}
