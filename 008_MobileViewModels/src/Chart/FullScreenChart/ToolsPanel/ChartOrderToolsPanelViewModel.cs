/*
 * Backs the tool panel for a chart order line. OrderId holds the selected order, or null when none
 * is selected, and both commands are enabled only while it has a value. Edit passes the id to
 * IChartTradingLinesService.EditOrder. Cancel clears the id first and then starts CancelOrderAsync
 * without waiting for it.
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
    /// Edits or cancels the selected order line; after a cancel the line is no longer selected.
    /// </summary>
    [Export("Chart", typeof(IChartOrderToolsPanelViewModel))]
    public sealed class ChartOrderToolsPanelViewModel : ViewModel, IChartOrderToolsPanelViewModel
    {
        #region Fields

        private readonly IChartTradingLinesService _chartTradingLinesService;
        private long? _orderId;

        #endregion

        #region Construction

        public ChartOrderToolsPanelViewModel(IChartTradingLinesService chartTradingLinesService,
                                             IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartTradingLinesService = chartTradingLinesService;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // OrderId!.Value relies on the predicate. If the command were run while OrderId is
            // null, Nullable.Value would throw InvalidOperationException.
            EditCommand = mobileRelayCommandFactory.Create(() => _chartTradingLinesService.EditOrder(OrderId!.Value), () => OrderId.HasValue, true);
            CancelCommand = mobileRelayCommandFactory.Create(Cancel, () => OrderId.HasValue, true);
        }

        #endregion

        #region Properties

        public long? OrderId
        {
            get => _orderId;
            set
            {
                // The commands are re-queried only when the id actually changes; assigning the
                // same id again does nothing.
                if (SetProperty(ref _orderId, value))
                {
                    EditCommand.RaiseCanExecuteChanged();
                    CancelCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public IMobileCommand EditCommand { get; }

        public IMobileCommand CancelCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private void Cancel()
        {
            var orderId = OrderId!.Value;
            // Clearing the id before the call disables both commands at once, so a second tap
            // cannot cancel the same order again. The id is kept in a local for the call, and the
            // returned task goes to IgnoreResult rather than being awaited.
            OrderId = null;
            _chartTradingLinesService.CancelOrderAsync(orderId).IgnoreResult();
        }

        #endregion
    }
}
