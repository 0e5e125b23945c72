/*
 * Selects how a text info item's value is styled.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public enum InfoItemTextStyleType
    {
        Plain,
        PositionStatus,
        DealStatus
    }
}
