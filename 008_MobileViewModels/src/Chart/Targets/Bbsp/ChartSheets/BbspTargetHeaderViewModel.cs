/*
 * Reads the signal's chart type, the symbol's name and the signal time once, at construction. It
 * also offers a command that shows the signal's details text in a message box captioned with the
 * symbol name.
 */
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// The head of a signal's sheet: its chart, symbol and time; details shows the signal's analysis.
    /// </summary>
    public sealed class BbspTargetHeaderViewModel
    {
        public BbspTargetHeaderViewModel(ISymbolContext symbolContext, IBbspTarget target, IDialogService dialogService,
            IMobileRelayCommandFactory commandFactory)
        {
            ChartType = target.ChartType;
            SymbolTitle = symbolContext.Value.Name;
            // UtcTime is converted to device local time and printed with the standard g pattern,
            // which is the current culture's short date and short time.
            DateTimeString = target.UtcTime.ToLocalTime().ToString("g");
            ShowDetailsCommand = commandFactory.Create(
                () => dialogService.ShowMessageBoxAsync(SymbolTitle, target.Details, MobileStrings.OK, new PrivateCancellationToken()), () => true, true);
        }

        public string ChartType { get; }

        public string SymbolTitle { get; }

        public string DateTimeString { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
