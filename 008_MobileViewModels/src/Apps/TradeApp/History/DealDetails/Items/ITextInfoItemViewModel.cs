/*
 * Deal details item with a header, an untyped value and a text style.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface ITextInfoItemViewModel : IInfoItemViewModelWithHeader
    {
        InfoItemTextStyleType TextStyleType { get; }

        object Value { get; }
    }
}
