/*
 * Order entry is started by handing CreateOrderViewModelParameters to InitializeAsync, which
 * returns a task.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The order-entry screen.
    /// </summary>
    public interface ICreateOrderViewModel : INavigatableViewModel, IInitializableViewModel
    {
        Task InitializeAsync(CreateOrderViewModelParameters parameters);
    }
}
