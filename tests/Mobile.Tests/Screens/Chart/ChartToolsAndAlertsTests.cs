/*
 * Drives the chart's tool panels, price-alert sheets, plot-type sheet and alert banner through
 * Android views bound to view models resolved from a ChartScreen, clicking them as a user would.
 * Each request that reaches the trading side is logged as a text line in the screen's Calls. A
 * test can therefore check both how many requests went out and their exact wording. It also checks
 * the enabled, selected and visible states the views end in.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Chart;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Alerts;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Commands;
using Xunit;

namespace Mobile.Tests.Screens.Chart
{
    public class ChartToolsAndAlertsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own screen and
        /// an empty Calls list.
        /// </summary>
        private readonly ChartScreen _screen = new ChartScreen();

        [Fact]
        public void OrderLineIsCancelledOnceAndItsToolsTurnOff()
        {
            var viewModel = _screen.Resolve<IChartOrderToolsPanelViewModel>();
            // The id set here is the one the cancel request names, which gives "cancel order 7".
            viewModel.OrderId = 7;
            var view = new ChartOrderToolsPanelView(_screen.Activity) { DataContext = viewModel };
            var cancel = view.FindViewById<ImageView>(Resource.Id.imageView_cancel);

            cancel.PerformClick();

            // A single click sends one request, and afterwards both cancel and edit are disabled,
            // so the order line cannot be changed again.
            Assert.Equal(new[] { "cancel order 7" }, _screen.Calls);
            Assert.False(cancel.Enabled);
            Assert.False(view.FindViewById<ImageView>(Resource.Id.imageView_edit).Enabled);
        }

        [Fact]
        public void PositionLineClosesOnceWhenItsCloseIsDoubleTapped()
        {
            var viewModel = _screen.Resolve<IChartPositionToolsPanelViewModel>();
            viewModel.PositionId = 3;
            var view = new ChartPositionToolsPanelView(_screen.Activity) { DataContext = viewModel };
            // Reverse is clicked first and appears once as "reverse 3", showing it is still
            // allowed before close.
            view.FindViewById<ImageView>(Resource.Id.imageView_reverse).PerformClick();
            var close = view.FindViewById<ImageView>(Resource.Id.imageView_close);

            close.PerformClick();
            // The second click on close is ignored, so only one close request reaches Calls.
            close.PerformClick();

            Assert.Equal(new[] { "reverse 3", "close 3" }, _screen.Calls);
        }

        [Fact]
        public void PriceAlertIsDuplicatedEditedInItsSheetAndRemoved()
        {
            var viewModel = _screen.Resolve<IChartPriceAlertsToolsPanelViewModel>();
            // Alert 5 is selected on the bid side at 1.2345; the 4 goes with the step of 0.0001
            // that the sheet's price control shows below.
            viewModel.Select(new ChartPriceAlert(5, PriceAlertSide.Bid, 1.2345m), 4);
            var view = new ChartPriceAlertsToolsPanelView(_screen.Activity) { DataContext = viewModel };
            var edit = view.FindViewById<ImageView>(Resource.Id.imageView_edit);

            // Duplicating sends a create request for the same side and price rather than a change
            // to alert 5.
            view.FindViewById<ImageView>(Resource.Id.imageView_duplicate).PerformClick();
            // The first edit click starts editing and marks edit selected; the sheet below is
            // bound to the edit view model this exposes.
            edit.PerformClick();
            Assert.True(edit.Selected);
            var sheet = new ChartEditPriceAlertSheetView(_screen.Activity) { DataContext = viewModel.EditSheetViewModel };
            var price = sheet.FindViewById<IncrementableNumericControl>(Resource.Id.chart_edit_price_alert_sheet_entry_price);
            Assert.Equal((1.2345m, 0.0001m), (price.Value, price.StepSize));
            // One step raises 1.2345 by 0.0001 to 1.2346.
            price.Increment();
            // The second edit click ends editing, sends the changed price as "modify 5 1.2346" and
            // clears the selection.
            edit.PerformClick();
            view.FindViewById<ImageView>(Resource.Id.imageView_remove).PerformClick();

            Assert.Equal(new[] { "create Bid 1.2345", "modify 5 1.2346", "remove 5" }, _screen.Calls);
            Assert.False(edit.Selected);
        }

        [Fact]
        public void EditedAlertPriceOfZeroIsNotSent()
        {
            var viewModel = _screen.Resolve<IChartPriceAlertsToolsPanelViewModel>();
            viewModel.Select(new ChartPriceAlert(5, PriceAlertSide.Ask, 1.5m), 2);
            // The first Execute starts editing and the second submits; the price is set to zero in
            // between.
            viewModel.EditCommand.Execute();
            viewModel.EditSheetViewModel.Price = 0;

            viewModel.EditCommand.Execute();

            // A zero price is dropped on submit, so no modify request is recorded.
            Assert.Empty(_screen.Calls);
        }

        [Fact]
        public void AlertIsCreatedAtTheTypedPriceAndATextThatIsNoPriceCreatesNone()
        {
            var viewModel = NewAlertSheet();
            // The slot stays null until Created fires, so the assert below also proves the event
            // was raised; it receives the state of the leave-line box.
            var created = new bool?[1];
            viewModel.Created += leave => created[0] = leave;
            var view = new ChartCreatePriceAlertSheetView(_screen.Activity) { DataContext = viewModel };
            var price = view.FindViewById<EditText>(Resource.Id.editText_price);
            var ask = view.FindViewById<Button>(Resource.Id.button_create_ask_price_alert);

            // The typed text is parsed into the view model's price, and the ask button then uses
            // 1.5.
            price.Text = "1.5";
            view.FindViewById<CheckBox>(Resource.Id.checkBox_leave_horizontal_line).PerformClick();
            ask.PerformClick();
            // Text that is not a number leaves Price null, so the bid button sends nothing.
            price.Text = "abc";
            view.FindViewById<Button>(Resource.Id.button_create_bid_price_alert).PerformClick();

            Assert.Equal(new[] { "create Ask 1.5" }, _screen.Calls);
            Assert.True(created[0]);
            Assert.Null(viewModel.Price);
            // The details line shows the third constructor price, 1.31, as the current ask.
            Assert.Equal("Current ask: 1.31", view.FindViewById<TextView>(Resource.Id.textView_ask_details).Text);
        }

        [Fact]
        public void PickedPlotTypeIsTheOnlyOneSelected()
        {
            var viewModel = _screen.Resolve<IChartPlotTypeSheetViewModel>();
            var view = new ChartPlotTypeSheetView(_screen.Activity) { DataContext = viewModel };
            // Candlesticks start as the selected plot type.
            Assert.True(view.FindViewById<ImageView>(Resource.Id.candleSticksImageView).Selected);

            view.FindViewById<ImageView>(Resource.Id.lineImageView).PerformClick();

            Assert.Equal(ChartPlotType.Line, viewModel.SelectedChartPlotType);
            Assert.True(view.FindViewById<ImageView>(Resource.Id.lineImageView).Selected);
            Assert.False(view.FindViewById<ImageView>(Resource.Id.candleSticksImageView).Selected);
        }

        [Fact]
        public void AlertBannerShowsItsMessageUntilTapped()
        {
            var viewModel = _screen.Resolve<IChartAlertsPanelViewModel>();
            var view = new ChartAlertsPanelView(_screen.Activity, null) { DataContext = viewModel };

            // Showing an alert makes the whole panel visible, with the message as its title; the
            // icon is not checked.
            viewModel.ShowAlert("Level reached", AlertMessageIcon.Warning);
            Assert.Equal(("Level reached", ViewStates.Visible), (view.FindViewById<TextView>(Resource.Id.TitleTextView).Text, view.Visibility));
            // Tapping the container dismisses the banner by setting the panel to Gone, not merely
            // Invisible.
            view.FindViewById<View>(Resource.Id.AlertContainer).PerformClick();

            Assert.Equal(ViewStates.Gone, view.Visibility);
        }

        private ChartCreatePriceAlertSheetViewModel NewAlertSheet()
        {
            // The first three values are fixed prices, the last of which the sheet shows as the
            // current ask. The screen is passed in as well, so created alerts land in its Calls.
            return new ChartCreatePriceAlertSheetViewModel(1.2m, 1.29m, 1.31m, _screen,
                _screen.Resolve<IMainThreadChartColorsViewModel>(), _screen.Resolve<IMobileRelayCommandFactory>());
        }
    }
}
