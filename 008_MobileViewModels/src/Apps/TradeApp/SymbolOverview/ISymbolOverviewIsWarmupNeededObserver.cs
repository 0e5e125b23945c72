namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Whether loading the symbol overview ahead of use is worth it.
    /// </summary>
    public interface ISymbolOverviewIsWarmupNeededObserver
    {
        bool IsWarmupNeeded { get; }
    }
}
