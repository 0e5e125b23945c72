using System;
using Common.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    public interface ITargetTradeViewModelFactory
    {
        /// <param name="onTraded">Called after a trade is placed; null when nobody needs to know.</param>
        /// <param name="tag">Tells where the trade was placed from.</param>
        /// <param name="label">The name of the signal's source, as the form shows it.</param>
        ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider, Action onTraded,
                                     TapTradeMode tapTradeMode, string tag, string label);
    }
}
