/*
 * Names the action each toolbar item stands for, so a toolbar can be described as a list of kinds.
 * The values are numbered from zero in declaration order.
 */
namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// The action of a toolbar item.
    /// </summary>
    public enum TabToolbarItemKind
    {
        Profile,
        Symbols,
        EditSymbols,
        ConfirmEditSymbols,
        Personalize,
        Help,
        Settings,
        Close,
        ClearFilter,
        Sort,
        StartCopying,
        StopCopying,
        Checkmark,
        Date,
        PropertyList,
        Goto,
        AddFunds,
        Chat,
        Tradehub6,
        LimitOrder,
        Stop,
        Filter,
        Chart,
        Withdraw
    }
}
