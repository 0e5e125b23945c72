/*
 * Wraps one deal for display. The execution time is converted to local time once, in the
 * constructor, and the history's period test and time sort use that stored value. The other
 * properties read through to the deal on each access.
 */
using System;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// A deal's row in the history, with its time in local time.
    /// </summary>
    public class HistoryItemViewModel : ViewModel
    {
        public HistoryItemViewModel(IDeal deal)
        {
            Deal = deal;
            Time = deal.ExecutionTime.ToLocalTime();
        }

        public IDeal Deal { get; }

        public DateTime Time { get; }

        public string SymbolName => Deal.Symbol?.Name;

        public string TradeSide => TradeSideLocalizationService.ToLocalizedString(Deal.TradeSide);

        public decimal Volume => Deal.Volume;

        public decimal Price => Deal.ExecutionPrice;

        public PositionImpact? PositionImpact => Deal.PositionImpact;
    }
}
