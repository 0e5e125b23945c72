/*
 * Per-symbol history tab view; all behaviour comes from HistoryTabViewBase.
 */
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class SymbolHistoryTabView : HistoryTabViewBase<SymbolHistoryTabViewModel>
    {
    }
}
