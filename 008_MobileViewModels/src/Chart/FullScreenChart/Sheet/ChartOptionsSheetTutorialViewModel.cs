/*
 * Exposes a command that shows a localized message box with a tooltip title, the chart tooltip
 * tutorial text and an OK button, together with the shared chart colours for the view to bind to.
 * The dialog service is not stored in a field; only the command's closure holds it.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Shows how to bring up the chart's tooltip, in a message box.
    /// </summary>
    [Export(typeof(IChartOptionsSheetTutorialViewModel))]
    public sealed class ChartOptionsSheetTutorialViewModel : ViewModel, IChartOptionsSheetTutorialViewModel
    {
        #region Construction

        public ChartOptionsSheetTutorialViewModel(IDialogService dialogService,
                                                  IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                  IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // The can-execute predicate is a constant true, so the command is never disabled and
            // never needs RaiseCanExecuteChanged. Each run creates a new PrivateCancellationToken
            // for that dialog.
            ShowTutorialCommand = mobileRelayCommandFactory.Create(
                () => dialogService.ShowMessageBoxAsync(MobileStrings.Tooltip, MobileStrings.ChartTooltipTutorial, MobileStrings.OK, new PrivateCancellationToken()),
                () => true, true);
        }

        #endregion

        #region Properties

        public IMobileCommand ShowTutorialCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
