/*
 * Warms up the symbol overview screen, but only when the observer reports that warm-up is needed.
 * It builds the view model on the main thread and waits for the current watchlist to be ready. It
 * then initializes the view model in warm-up mode with the watchlist's first symbol, waits for
 * that initialization and disposes the view model.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.Infrastructure.Extensions;
using System.Threading;

namespace Mobile.Droid.Infrastructure.Warmup
{
  public class SymbolOverviewWarmUpService : ISymbolOverviewWarmUpService
  {
    private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
    private readonly ISymbolOverviewIsWarmupNeededObserver _isWarmupNeededObserver;
    private readonly IFactory<ISymbolOverviewViewModel> _symbolOverviewViewModelFactory;

    public SymbolOverviewWarmUpService(IFactory<ISymbolOverviewViewModel> symbolOverviewViewModelFactory, 
                                       ICurrentWatchlistRepository currentWatchlistRepository, 
                                       ISymbolOverviewIsWarmupNeededObserver isWarmupNeededObserver)
    {
      _symbolOverviewViewModelFactory = symbolOverviewViewModelFactory;
      _currentWatchlistRepository = currentWatchlistRepository;
      _isWarmupNeededObserver = isWarmupNeededObserver;
    }

    public async Task WarmUpAsync()
    {
      if(!_isWarmupNeededObserver.IsWarmupNeeded)
        return;

      var viewModel = await MainThread.TaskFactory.StartNew(() => _symbolOverviewViewModelFactory.Create());
      await Initialize(viewModel);    
    }

    private async Task Initialize(ISymbolOverviewViewModel viewModel)
    {
      // With CancellationToken.None this wait cannot be cut short, so warm-up waits as long as the
      // repository takes to become ready.
      await _currentWatchlistRepository.ReadyAsync(CancellationToken.None);
      // FirstOrDefault gives null for an empty watchlist. Initialization is then skipped, but the
      // view model is still disposed.
      var currentSymbolName = _currentWatchlistRepository.Current.NotNull().Symbols.FirstOrDefault();

      if(currentSymbolName != null)
      {
        var parameters = new SymbolOverviewViewModelParameters { SymbolName = currentSymbolName, IsWarmUpMode = true};
        // The task from InitializeAsync is ignored; completion is awaited through Initialization
        // instead.
        viewModel.InitializeAsync(parameters).IgnoreResult();
        await viewModel.Initialization;
      }

      viewModel.Dispose();
    }
  }
}
