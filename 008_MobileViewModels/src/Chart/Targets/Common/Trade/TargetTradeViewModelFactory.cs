/*
 * Builds a new TargetTradeViewModel for each request. Each form gets the symbol, data provider,
 * callback, tap mode and label passed to that call. It also gets the order service, dialog
 * service, command factory and chart colours this factory received once at construction.
 */
using System;
using Common.Domain.Context;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// Makes the signals' trade forms, which send their orders through the order service.
    /// </summary>
    [Export(typeof(ITargetTradeViewModelFactory))]
    public sealed class TargetTradeViewModelFactory : ITargetTradeViewModelFactory
    {
        /// <summary>
        /// Injected once and shared by every form this factory makes.
        /// </summary>
        private readonly IOrderService _orderService;
        private readonly IDialogService _dialogService;
        private readonly IMobileRelayCommandFactory _commandFactory;
        private readonly IMainThreadChartColorsViewModel _mainThreadChartColorsViewModel;

        public TargetTradeViewModelFactory(IOrderService orderService, IDialogService dialogService, IMobileRelayCommandFactory commandFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _orderService = orderService;
            _dialogService = dialogService;
            _commandFactory = commandFactory;
            _mainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        /// <summary>
        /// The tag names the place of the trade for reports, which are not sent from this build.
        /// </summary>
        public ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider, Action onTraded,
            TapTradeMode tapTradeMode, string tag, string label)
        {
            // The label reaches the form, which uses it as the confirmation dialog's title; each
            // call yields a separate form instance.
            return new TargetTradeViewModel(symbolContext, targetTradingDataProvider, onTraded, tapTradeMode, label, _orderService, _dialogService,
                _commandFactory, _mainThreadChartColorsViewModel);
        }
    }
}
