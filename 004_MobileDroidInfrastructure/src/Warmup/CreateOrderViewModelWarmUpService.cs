/*
 * Warms up the create-order screen. It builds the view model on the main thread, initializes it
 * with IsWarmupMode set, waits for that initialization and then disposes it. The view model is
 * never handed out. If initialization faults, the exception propagates from WarmUpAsync before
 * Dispose runs.
 */
using System.Threading.Tasks;
using Core.Container;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.Droid.Infrastructure.Extensions;

namespace Mobile.Droid.Infrastructure.Warmup
{
  public class CreateOrderViewModelWarmUpService : ICreateOrderViewModelWarmUpService
  {
    private readonly IFactory<ICreateOrderViewModel> _viewModelFactory;

    public CreateOrderViewModelWarmUpService(IFactory<ICreateOrderViewModel> viewModelFactory)
    {
      _viewModelFactory = viewModelFactory;
    }

    public async Task WarmUpAsync()
    {
      var viewModel = await MainThread.TaskFactory.StartNew(() => _viewModelFactory.Create());
      await Initialize(viewModel);
    }

    private async Task Initialize(ICreateOrderViewModel createOrderViewModel)
    {
      var parameters = new CreateOrderViewModelParameters {IsWarmupMode = true};
      // The value InitializeAsync returns is discarded; completion is observed through
      // Initialization.
      createOrderViewModel.InitializeAsync(parameters);
      await createOrderViewModel.Initialization;
      createOrderViewModel.Dispose();
    }
  }
}
