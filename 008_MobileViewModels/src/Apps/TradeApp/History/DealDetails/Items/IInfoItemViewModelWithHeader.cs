/*
 * Deal details item that also carries a header text.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface IInfoItemViewModelWithHeader : IInfoItemViewModel
    {
        string Header { get; }
    }
}
