/*
 * Builds the long-or-short sheet content: a header, the shared settings, and a trade form whose
 * stop and target come from the signal's support and resistance. The trade form is created and
 * activated in the constructor and disposed with this object.
 */
using System;
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    /// <summary>
    /// A long signal trades towards its resistance with its support as the stop; a short one the
    /// other way round.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBbspLongShortTargetChartSheetContentViewModel))]
    public sealed class BbspLongShortTargetChartSheetContentViewModel : IBbspLongShortTargetChartSheetContentViewModel, IDisposable
    {
        public BbspLongShortTargetChartSheetContentViewModel(ISymbolContext symbolContext, IBbspTarget target, BbspTargetSettingsViewModel settingsViewModel,
            ITargetTradeViewModelFactory tradeViewModelFactory, IDialogService dialogService, IMobileRelayCommandFactory commandFactory)
        {
            // Only true counts as rising; the factory builds this content only for a signal with a
            // direction, so false means short.
            var isRising = target.IsRising == true;
            HeaderViewModel = new BbspTargetHeaderViewModel(symbolContext, target, dialogService, commandFactory);
            SettingsViewModel = settingsViewModel;
            // Support 1.10 and resistance 1.20 give (true, 1.10, 1.20) when rising and (false,
            // 1.20, 1.10) when falling.
            var levels = new TargetTradingDataProvider(isRising, isRising ? target.SupportPrice : target.ResistPrice,
                isRising ? target.ResistPrice : target.SupportPrice);
            // No callback is passed for after a trade, and taps need confirmation; the chart type
            // becomes the confirmation dialog's title.
            TradeViewModel = tradeViewModelFactory.Create(symbolContext, levels, null, TapTradeMode.WithConfirmation, "chart_Bbsp", target.ChartType);
            TradeViewModel.Activate();
        }

        public BbspTargetHeaderViewModel HeaderViewModel { get; }

        public ITargetTradeViewModel TradeViewModel { get; }

        public BbspTargetSettingsViewModel SettingsViewModel { get; }

        public void Dispose() => TradeViewModel.Dispose();
    }
}
