/*
 * Backs the tool panel for a chart position line. PositionId holds the selected position, or null,
 * and all five commands are enabled only while it has a value; the setter re-queries each command
 * when the id changes. Edit calls EditPosition synchronously. Double, Reverse and Close start
 * async service calls whose tasks go to IgnoreResult, and Close also clears PositionId before its
 * call.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Edits, doubles, reverses or closes the selected position line. A single or a double tap
    /// closes it once: the close leaves no line selected, which disables the tools.
    /// </summary>
    [Export("Chart", typeof(IChartPositionToolsPanelViewModel))]
    public sealed class ChartPositionToolsPanelViewModel : ViewModel, IChartPositionToolsPanelViewModel
    {
        #region Fields

        private readonly IChartTradingLinesService _chartTradingLinesService;
        private long? _positionId;

        #endregion

        #region Construction

        public ChartPositionToolsPanelViewModel(IChartTradingLinesService chartTradingLinesService,
                                                IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartTradingLinesService = chartTradingLinesService;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Each action reads PositionId when it runs, not when the command was created, so the
            // commands act on whichever position is selected at tap time.
            EditCommand = mobileRelayCommandFactory.Create(() => _chartTradingLinesService.EditPosition(PositionId!.Value), () => PositionId.HasValue, true);
            // Unlike Close, Double and Reverse leave PositionId set, so the tools stay enabled
            // after them and each further tap starts another call.
            DoubleCommand = mobileRelayCommandFactory.Create(() => _chartTradingLinesService.DoublePositionAsync(PositionId!.Value).IgnoreResult(), () => PositionId.HasValue, true);
            ReverseCommand = mobileRelayCommandFactory.Create(() => _chartTradingLinesService.ReversePositionAsync(PositionId!.Value).IgnoreResult(), () => PositionId.HasValue, true);
            // Both close commands are built identically, from the same Close method and the same
            // predicate.
            CloseSingleTapCommand = mobileRelayCommandFactory.Create(Close, () => PositionId.HasValue, true);
            CloseDoubleTapCommand = mobileRelayCommandFactory.Create(Close, () => PositionId.HasValue, true);
        }

        #endregion

        #region Properties

        public long? PositionId
        {
            get => _positionId;
            set
            {
                // SetProperty returns false for an unchanged id, and in that case no command is
                // re-queried.
                if (!SetProperty(ref _positionId, value))
                {
                    return;
                }

                // All five commands must be re-queried here, because each of their predicates
                // depends on PositionId alone.
                EditCommand.RaiseCanExecuteChanged();
                DoubleCommand.RaiseCanExecuteChanged();
                ReverseCommand.RaiseCanExecuteChanged();
                CloseSingleTapCommand.RaiseCanExecuteChanged();
                CloseDoubleTapCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand EditCommand { get; }

        public IMobileCommand DoubleCommand { get; }

        public IMobileCommand ReverseCommand { get; }

        public IMobileCommand CloseSingleTapCommand { get; }

        public IMobileCommand CloseDoubleTapCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private void Close()
        {
            var positionId = PositionId!.Value;
            // Clearing the id first makes every predicate false, so whichever close command fires
            // second fails CanExecute. The id is copied to a local beforehand because the property
            // is null after this line.
            PositionId = null;
            _chartTradingLinesService.ClosePositionAsync(positionId).IgnoreResult();
        }

        #endregion
    }
}
