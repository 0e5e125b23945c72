/*
 * Starts delayed initialization and screen warm-ups when the first data arrives. The constructor
 * subscribes to asset loading and to spot quotes, and each handler unsubscribes itself on its
 * first call. Asset loading therefore triggers delayed initialization once, and the first quote
 * starts warm-up once. Warm-up runs the symbol overview service and then the create-order service
 * on the main thread, one after the other, and logs any failure instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Async;

namespace Mobile.Droid.Infrastructure.Warmup
{
  public class WarmUpServiceManager: IDisposable
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WarmUpServiceManager));
    /// <summary>
    /// Lazy, so neither warm-up service nor its view model factory is built until warm-up starts.
    /// </summary>
    private readonly Lazy<ICreateOrderViewModelWarmUpService> _createOrderViewModelWarmUpService;
    private readonly IDelayedInitializationProvider _delayedInitializationProvider;
    private readonly IAssetLoader _assetLoader;
    private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
    private readonly Lazy<ISymbolOverviewWarmUpService> _symbolOverviewWarmUpService;

    public WarmUpServiceManager(ISpotQuoteReceiveClient spotQuoteReceiveClient, Lazy<ISymbolOverviewWarmUpService> symbolOverviewWarmUpService,
                                Lazy<ICreateOrderViewModelWarmUpService> createOrderViewModelWarmUpService,
                                IAssetLoader assetLoader, IDelayedInitializationProvider delayedInitializationProvider)
    {
      _spotQuoteReceiveClient = spotQuoteReceiveClient;
      _symbolOverviewWarmUpService = symbolOverviewWarmUpService;
      _createOrderViewModelWarmUpService = createOrderViewModelWarmUpService;
      _assetLoader = assetLoader;
      _delayedInitializationProvider = delayedInitializationProvider;

      _assetLoader.Loaded += AssetLoaderOnLoaded;
      _spotQuoteReceiveClient.QuoteReceived += OnQuoteReceived;
    }

    private void AssetLoaderOnLoaded(System.Collections.Generic.IEnumerable<Common.Domain.Symbols.IAsset> obj)
    {
      _assetLoader.Loaded -= AssetLoaderOnLoaded;
      _delayedInitializationProvider.Initialize();
    }

    private void OnQuoteReceived(Common.Domain.Symbols.Quotes.ISpotQuote obj)
    {
      // Unsubscribing first means later quotes, including those that arrive during warm-up, do not
      // start it again.
      _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
      StartWarmUp();
    }

    /// <summary>
    /// async void started from an event handler, so this catch is the only place a warm-up failure
    /// is observed.
    /// </summary>
    private async void StartWarmUp()
    {
      try
      {
        _logger.Info("Warming ISymbolOverviewWarmUpService started");
        // StartNew with an async lambda yields Task<Task>. Unwrap makes the await wait for
        // WarmUpAsync itself to finish, not just for it to start.
        await MainThread.TaskFactory.StartNew(() => _symbolOverviewWarmUpService.Value.WarmUpAsync()).Unwrap();
        _logger.Info("Warming ISymbolOverviewWarmUpService finished");

        _logger.Info("Warming ICreateOrderViewModelWarmUpService started");
        // Runs only after the symbol overview warm-up completes; an exception there skips this
        // step.
        await MainThread.TaskFactory.StartNew(() => _createOrderViewModelWarmUpService.Value.WarmUpAsync()).Unwrap();
        _logger.Info("Warming ICreateOrderViewModelWarmUpService finished");
      }
      catch (Exception ex)
      {
        _logger.Error($"Warm-up failed: {ex}");
      }
    }

    public void Dispose()
    {
      // Removing a handler that has already unsubscribed itself does nothing, so Dispose works
      // whether or not the events have fired.
      _assetLoader.Loaded -= AssetLoaderOnLoaded;
      _spotQuoteReceiveClient.QuoteReceived -= OnQuoteReceived;
    }
  }
}
