namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class CreateOrderViewModelParameters
    {
        /// <summary>
        /// Built only to load the screen's code and data ahead of use, never shown.
        /// </summary>
        public bool IsWarmupMode { get; set; }
    }
}
