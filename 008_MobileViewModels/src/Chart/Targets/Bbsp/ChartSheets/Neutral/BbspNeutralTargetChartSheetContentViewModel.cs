/*
 * Builds the sheet content for a signal with no direction. It has the same header and settings as
 * the long-short content, plus the signal's resistance and support shown as text. It has no trade
 * form, so there is nothing to activate or dispose.
 */
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    /// <summary>
    /// Holds its own prices, so that it is its prices' view model too.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBbspNeutralTargetChartSheetContentViewModel))]
    public sealed class BbspNeutralTargetChartSheetContentViewModel : IBbspNeutralTargetChartSheetContentViewModel
    {
        public BbspNeutralTargetChartSheetContentViewModel(ISymbolContext symbolContext, IBbspTarget target, BbspTargetSettingsViewModel settingsViewModel,
            IDialogService dialogService, IMobileRelayCommandFactory commandFactory)
        {
            HeaderViewModel = new BbspTargetHeaderViewModel(symbolContext, target, dialogService, commandFactory);
            SettingsViewModel = settingsViewModel;
            // Both prices are formatted once with their default ToString and do not change
            // afterwards.
            ResistPrice = target.ResistPrice.ToString();
            SupportPrice = target.SupportPrice.ToString();
        }

        public BbspTargetHeaderViewModel HeaderViewModel { get; }

        public BbspNeutralTargetChartSheetContentViewModel PricesViewModel => this;

        public BbspTargetSettingsViewModel SettingsViewModel { get; }

        public string ResistPrice { get; }

        public string SupportPrice { get; }
    }
}
