/*
 * Builds the content of the chart's sheet for one trading signal. The constructor makes a constant
 * context from the signal, then a trading data provider from that context, then a trade view model
 * from the provider, so all three share one context. The trade view model is activated at once,
 * before any view binds it. The display strings are fixed at construction and never refresh.
 * Dispose releases these objects in reverse order of creation, then the two navigation commands.
 */
using System;
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    /// <summary>
    /// A trading signal on the chart: its term, symbol, target and time, its trade form, and the way
    /// to its details and to the symbols' settings, as the blotter's card has them.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(TargetActionSheetContentViewModel))]
    public sealed class TargetActionSheetContentViewModel : IDisposable
    {
        private readonly ITargetConstantContext<ITradingCentralTarget> _targetContext;
        private readonly ITargetTradingDataProvider _targetTradingDataProvider;

        public TargetActionSheetContentViewModel(ISymbolContext symbolContext, ITradingCentralTarget target, ITargetConstantContextFactory targetConstantContextFactory,
            ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory, ITargetTradeViewModelFactory tradeViewModelFactory,
            IBlotterTargetDetailsViewModelFactory targetDetailsViewModelFactory, INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
        {
            // The context must exist before the provider is made from it, and the details command
            // reads this field each time it runs.
            _targetContext = targetConstantContextFactory.Create(target);
            _targetTradingDataProvider = targetTradingDataProviderFactory.Create(_targetContext);
            // Throws ArgumentOutOfRangeException for a term other than short, medium or long, so
            // such a signal makes construction fail.
            TargetTermString = target.Term.ToDisplayString();
            // Example: a symbol named EURUSD with a target price of 1.0950 gives "EURUSD 1.0950";
            // the price uses its default ToString in the current culture.
            SymbolNameAndTargetPrice = $"{symbolContext.Value.Name} {target.TargetPrice}";
            // The UTC time is turned into device local time and shown with the current culture's
            // short date and short time pattern.
            UserDateTimeString = target.UtcTime.ToLocalTime().ToString("g");
            // Each run creates a new details view model from the same symbol and context and
            // pushes it.
            ShowDetailsCommand = navigationCommandFactory.Create(() => navigationService.Push(targetDetailsViewModelFactory.Create(symbolContext, _targetContext)));
            ShowSettingsCommand = navigationCommandFactory.Create(typeof(TradingCentralSymbolAliasesViewModel));
            TradeViewModel = tradeViewModelFactory.Create(symbolContext, _targetTradingDataProvider, null, TapTradeMode.WithConfirmation, "chart_Target",
                MobileStrings.TradingCentral);
            TradeViewModel.Activate();
        }

        public string TargetTermString { get; }

        public string SymbolNameAndTargetPrice { get; }

        public string UserDateTimeString { get; }

        public INavigationCommand ShowDetailsCommand { get; }

        public INavigationCommand ShowSettingsCommand { get; }

        public ITargetTradeViewModel TradeViewModel { get; }

        public void Dispose()
        {
            // The trade view model goes first because it was built on the provider, and the
            // provider goes before the context it was made from.
            TradeViewModel.Dispose();
            _targetTradingDataProvider.Dispose();
            _targetContext.Dispose();
            ShowDetailsCommand.Dispose();
            ShowSettingsCommand.Dispose();
        }
    }
}
