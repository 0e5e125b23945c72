/*
 * Keeps market depth refreshed for registered symbols, using a loop created from a factory. A new
 * symbol gets one immediate refresh and joins the loop only after that refresh completes. The loop
 * raises an event for each symbol it wants refreshed, and is asked to advance only once that
 * refresh completes. The loop is emptied whenever readiness changes.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.MarketDepth.Cached {
  [Export(InstanceKind.Singleton, typeof(IMarkedDepthScheduledRefreshService))]
  public class MarkedDepthScheduledRefreshService : ReadyStatusWrapper, IMarkedDepthScheduledRefreshService
  {
    private readonly IMarketDepthRefreshService _marketDepthRefreshService;
    private readonly IRefreshMarketDepthLoop _refreshMarketDepthLoop;

    public MarkedDepthScheduledRefreshService(
      IMarketDepthRefreshService marketDepthRefreshService, 
      IFactory<IRefreshMarketDepthLoop> refreshMarketDepthLoopFactory)
      : base(marketDepthRefreshService) {
      
      _marketDepthRefreshService = marketDepthRefreshService;
      _refreshMarketDepthLoop = refreshMarketDepthLoopFactory.Create();
      // Unsubscribed in Dispose before the loop itself is disposed.
      _refreshMarketDepthLoop.RefreshSymbolModel += OnRefreshSymbolModel;
    }

    public void AddSymbol(ISymbol symbolModel) {
      _marketDepthRefreshService
        .RefreshMarketDepthFor(symbolModel)
        .OnCompleted(result => _refreshMarketDepthLoop.AddSymbol(symbolModel));
    }

    public void RemoveSymbol(ISymbol symbolModel) {
      _refreshMarketDepthLoop.RemoveSymbol(symbolModel);
    }

    protected override void OnBeforeIsReadyChangedRaised() {
      base.OnBeforeIsReadyChangedRaised();
      // Runs before listeners hear of the readiness change, so they see an empty loop.
      _refreshMarketDepthLoop.Clear();
    }

    private void OnRefreshSymbolModel(ISymbol symbolModel) {
      _marketDepthRefreshService
        .RefreshMarketDepthFor(symbolModel)
        .OnCompleted(result => _refreshMarketDepthLoop.TryMoveNext());
    }

    public override void Dispose() {
      _refreshMarketDepthLoop.RefreshSymbolModel -= OnRefreshSymbolModel;
      _refreshMarketDepthLoop.Dispose();
      base.Dispose();
    }
  }
}
