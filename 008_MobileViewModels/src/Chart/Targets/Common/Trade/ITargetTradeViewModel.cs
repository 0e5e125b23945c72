using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// The form that opens a trade on a trading signal's levels.
    /// </summary>
    public interface ITargetTradeViewModel : IViewModel, IDisposable
    {
        ISizeViewModelWithDescription SizeViewModel { get; }

        TargetTradeProtectionsViewModel ProtectionsViewModel { get; }

        ISymbolQuotesViewModel QuotesViewModel { get; }

        /// <summary>
        /// The side the signal proposes: true buy, false sell, null none (buy is offered).
        /// </summary>
        bool? IsRising { get; }

        TapTradeMode TapTradeMode { get; }

        IMobileCommand SellSingleTapCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuySingleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Starts following prices and levels; the owner calls it once.
        /// </summary>
        void Activate();
    }
}
