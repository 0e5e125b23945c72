using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// The phone's layout opens every symbol in its overview, so loading it ahead always pays.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolOverviewIsWarmupNeededObserver))]
    public sealed class SymbolOverviewIsWarmupNeededObserver : ISymbolOverviewIsWarmupNeededObserver
    {
        public bool IsWarmupNeeded => true;
    }
}
