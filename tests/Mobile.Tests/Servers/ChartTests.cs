/*
 * Signs in against identity and trading servers run in-process behind a hub, then opens chart
 * sheets and panels by navigation and checks what they show and send. The tests cover price alerts
 * that are created, edited and fired by quotes; a market position that is closed and given a stop
 * loss from the position tools; the sheets for the two target kinds; and a Fibonacci retracement
 * placed by pixel coordinates. Quotes from the trading server are forwarded through the identity
 * server to the hub's links. Open navigates on the main thread, polls the activity's content frame
 * for the new view and then flushes the UI dispatcher, so each assertion runs after bindings are
 * made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Views;
using Android.Widget;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Context;
using Common.Domain.Deals;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Geometry;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Alerts;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.LocalizedStrings;
using Mobile.Tests.Screens;
using Mobile.Tests.Start;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Chart.Targets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Views.Panels;
using Servers;
using Xunit;

namespace Mobile.Tests.Servers
{
    /// <summary>
    /// The chart's sheets and panels, opened by name in the chart scope that the sign-in begins, on
    /// the identity stand-in started in-process.
    /// </summary>
    public sealed class ChartTests : IDisposable
    {
        /// <summary>
        /// Loaded for each test from servers.json beside the test assembly; the tests lock it when
        /// reading positions, because the trading server changes them.
        /// </summary>
        private readonly ServerState _state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
        private readonly CIdServer _cId;
        private readonly TradingServer _trading;
        private readonly Hub _hub;

        public ChartTests()
        {
            _cId = new CIdServer(_state);
            _trading = new TradingServer(_state);
            _hub = new Hub(0, _cId, _trading);
            // Each quote the trading server produces is also sent through the identity server to
            // every link on the hub.
            _trading.Quoted += (name, bid, ask) => _cId.OnQuote(name, bid, ask, _hub.Links);
            MainApplication.ProxyPort = _hub.Port;
        }

        public void Dispose()
        {
            // Tear-down order: the persisted login is passed null, the trading server stops, then
            // the hub stops, and finally the proxy port is restored for the other tests.
            Resolver.Instance.Resolve<ICIdLoginPersistenceManager>().OnAuthenticated(null);
            _trading.Dispose();
            _hub.Dispose();
            MainApplication.ProxyPort = TestDataFolder.ProxyPort;
        }

        /// <summary>
        /// Signs in on the start's form; gives the chart scope that the sign-in begins, with the
        /// chart opened for EURUSD.
        /// </summary>
        private static (MainActivity, IResolver) SignIn()
        {
            var (activity, form) = SignInTests.StartOnTheForm();
            SignInTests.Fill(form, "anna@example.com", "anna-pw");
            form.FindViewById<Button>(Resource.Id.loginButton).PerformClick();
            // Waits until exactly one chart symbol is registered after sign-in; SingleOrDefault
            // throws if there is more than one.
            var symbol = StartTests.WaitFor(() => Resolver.Instance.Resolve<IEnumerable<ThreadSafeChartSymbol>>().SingleOrDefault());
            symbol.Name = "EURUSD"; // the chart, not in the code yet, is opened for its symbol
            // Resolver.Instance itself is returned as the chart scope, so resolving through either
            // one reaches the same container.
            return (activity, Resolver.Instance);
        }

        /// <summary>
        /// Signs in; gives the chart's symbol and its targets, once the trading link is ready.
        /// </summary>
        private static (MainActivity, IResolver, ISymbolContext, (ITradingCentralTarget TradingCentral, IBbspTarget Bbsp)) SignInForTargets()
        {
            var (activity, chart) = SignIn();
            var history = Resolver.Instance.Resolve<IDealHistoryRepository>();
            // Targets are fetched only after the deal history reports ready.
            StartTests.WaitFor(() => ((IReadyStatusProvider)history).IsReady ? history : null);
            // EURUSD must appear exactly once in the symbol repository; the targets are fetched
            // synchronously through Result.
            return (activity, chart, new SymbolContext(chart.Resolve<ISymbolRepository>().Symbols.Single(s => s.Name == "EURUSD")),
                chart.Resolve<IChartTargetsService>().GetTargetsAsync().Result);
        }

        /// <summary>
        /// Navigates on the main thread, as the app does, and gives the view once shown with its
        /// bindings made.
        /// </summary>
        private static T Open<T>(MainActivity activity, Action<INavigationService> navigate) where T : class
        {
            // The wait ends when the push call returns, not when the view appears, which is why
            // the content frame is polled next.
            MainThread.TaskFactory.StartNew(() => navigate(Resolver.Instance.Resolve<INavigationService>())).Wait();
            // Takes the first child of the content frame that is of type T.
            var view = StartTests.WaitFor(() => Enumerable.Range(0, activity.ContentFrame.ChildCount).Select(activity.ContentFrame.GetChildAt).OfType<T>().FirstOrDefault());
            // The empty dispatched action lets pending UI work, such as bindings, finish before
            // the view is returned.
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => { }).Wait();
            return view;
        }

        [Fact]
        public void APriceAlertIsCreatedThenModifiedThenFires()
        {
            var (activity, chart) = SignIn();
            var alerts = chart.Resolve<IChartPriceAlertsService>();
            // The chart opens the sheet from its horizontal line, with the line's price and the quotes.
            var sheet = Open<ChartCreatePriceAlertSheetView>(activity, n => n.Push(new ChartCreatePriceAlertSheetViewModel(1.1m, 1.099m, 1.1002m, alerts,
                chart.Resolve<IMainThreadChartColorsViewModel>(), chart.Resolve<IMobileRelayCommandFactory>())));
            // 1.101 replaces the line's price of 1.1, and the bid button creates the alert on the
            // bid side at that price.
            sheet.FindViewById<EditText>(Resource.Id.editText_price).Text = "1.101";
            sheet.FindViewById<Button>(Resource.Id.button_create_bid_price_alert).PerformClick();
            // Creation goes through the server, so the test waits for the alert to appear in the
            // service's list.
            var created = StartTests.WaitFor(() => alerts.PriceAlerts.SingleOrDefault());
            Assert.Equal((PriceAlertSide.Bid, 1.101m), (created.Side, created.Price));

            var tools = Open<ChartPriceAlertsToolsPanelView>(activity, n => n.Push(typeof(IChartPriceAlertsToolsPanelViewModel)));
            // The panel's data context is its view model, through which the line selection and the
            // edit price are driven.
            var panel = (IChartPriceAlertsToolsPanelViewModel)tools.DataContext;
            panel.Select(created, 4); // the chart's line tapped
            var edit = tools.FindViewById<ImageView>(Resource.Id.imageView_edit);
            // Edit is tapped before and after the new price is set, and only then does the change
            // reach the server and the selection.
            edit.PerformClick();
            panel.EditSheetViewModel.Price = 1.102m;
            edit.PerformClick();
            // The panel's alert follows the server's.
            var modified = StartTests.WaitFor(() => panel.SelectedPriceAlert is { Price: 1.102m } selected ? selected : null);
            // The modified alert keeps its ID, and the panel's selection is the same object as the
            // service's only alert.
            Assert.Equal((created.Id, modified), (modified.Id, alerts.PriceAlerts.Single()));

            // The banner panel is opened before the quotes are pushed, so it can show the alert
            // firing.
            var banner = Open<ChartAlertsPanelView>(activity, n => n.Push(typeof(IChartAlertsPanelViewModel)));
            // The stand-in's own quotes walk from 1.085 and would take long to reach the alert.
            _cId.OnQuote("EURUSD", 1.1015, 1.1017, _hub.Links);
            // This bid of 1.1025 passes the alert's 1.102; the earlier 1.1015 did not.
            _cId.OnQuote("EURUSD", 1.1025, 1.1027, _hub.Links);

            // Waits until the title is non-empty while the banner is visible.
            Assert.Equal("Bid reaches 1.102", StartTests.WaitFor(() => banner.FindViewById<TextView>(Resource.Id.TitleTextView).Text is { Length: > 0 } title
                && banner.Visibility == ViewStates.Visible ? title : null));
            // A fired alert is removed from the service, and the panel's selection is cleared.
            Assert.Empty(alerts.PriceAlerts);
            Assert.Null(panel.SelectedPriceAlert);
        }
        /// <summary>
        /// Signs in and buys EURUSD; gives the position tools panel with the new position's line
        /// tapped on the chart.
        /// </summary>
        private (MainActivity, ChartPositionToolsPanelView, TradingPosition, IDealHistoryRepository) OpenAPositionsTools()
        {
            var (activity, chart) = SignIn();
            var history = Resolver.Instance.Resolve<IDealHistoryRepository>();
            StartTests.WaitFor(() => ((IReadyStatusProvider)history).IsReady ? history : null);
            // Buys 10000 units on the main thread; the wait returns once the send call does, not
            // when the server fills it.
            MainThread.TaskFactory.StartNew(() => chart.Resolve<IOrderService>().SendMarketOrder("EURUSD", TradeSide.Buy, 10000)).Wait();
            // Reads the position of the account with login 5001 under the state's lock, retrying
            // until the server has recorded it.
            var position = StartTests.WaitFor(() => { lock (_state) { return _state.Traders.Single(t => t.Login == 5001).Positions.SingleOrDefault(); } });

            var tools = Open<ChartPositionToolsPanelView>(activity, n => n.Push(typeof(IChartPositionToolsPanelViewModel)));
            ((IChartPositionToolsPanelViewModel)tools.DataContext).PositionId = position.Id; // the chart's line tapped
            return (activity, tools, position, history);
        }

        [Fact]
        public void APositionOpenedByAMarketOrderIsClosedFromThePositionToolsPanel()
        {
            var (_, tools, position, history) = OpenAPositionsTools();
            // Closing from the panel sends a close for the whole position.
            tools.FindViewById<ImageView>(Resource.Id.imageView_close).PerformClick();

            // The closing deal is matched by position ID and close impact; it is a sell of 10000
            // because the position was a buy of 10000.
            var closed = StartTests.WaitFor(() => history.Deals.SingleOrDefault(d => d.PositionId == position.Id && d.PositionImpact == PositionImpact.Close));
            Assert.Equal((TradeSide.Sell, 10000m), (closed.TradeSide, closed.Volume));
            lock (_state)
            {
                Assert.Empty(_state.Traders.Single(t => t.Login == 5001).Positions);
            }
        }

        [Fact]
        public void APositionsStopLossIsSetOnTheFormThatThePositionToolsPanelOpens()
        {
            var (activity, tools, position, _) = OpenAPositionsTools();
            tools.FindViewById<ImageView>(Resource.Id.imageView_edit).PerformClick();

            // The edit tap opens the modify-position form as a fragment, and polling waits until
            // its view exists.
            var form = StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<ModifyPositionView>().FirstOrDefault(f => f.View != null)?.View);
            // The description is filled asynchronously, so the test waits until it is non-empty
            // before comparing.
            Assert.Equal("Buy 10000 EURUSD", StartTests.WaitFor(() => form.FindViewById<TextView>(Resource.Id.positionDescription).Text is { Length: > 0 } text ? text : null));
            var stopLoss = form.FindViewById(Resource.Id.stopLossView);
            // Each change runs on the UI thread: the stop loss is enabled before its price is
            // typed, and then Modify is tapped.
            ScreenHost.OnUI(() => stopLoss.FindViewById<CheckBox>(Resource.Id.protectionCheckBox).Checked = true);
            ScreenHost.OnUI(() => stopLoss.FindViewById<NumericControl>(Resource.Id.protectionPriceControl).Text = "1.05");
            ScreenHost.OnUI(() => form.FindViewById<Button>(Resource.Id.modifyButton).PerformClick());

            var dialog = StartTests.WaitFor(() => Android.App.Dialog.Shown.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.Context == activity));
            // The dialog's message is read as the second child of the positive button's parent.
            var texts = (ViewGroup)dialog.GetButton((int)Android.Content.DialogButtonType.Positive).Parent;
            // The expected text is the localized message formatted with the position ID.
            Assert.Equal(string.Format(MobileStrings.Trading_YourRequestToSetStopLossForPositionWithId_0_WasSuccessfullyPlaced, position.Id), ((TextView)texts.GetChildAt(1)).Text);
            lock (_state)
            {
                // position is the server's own record, so its stop loss is read under the same
                // lock.
                Assert.Equal(1.05, position.StopLoss);
            }
        }

        [Fact]
        public void TheTradingCentralSheetShowsTheStandInsTargetAndOpensItsStory()
        {
            var (activity, chart, symbol, targets) = SignInForTargets();
            var target = targets.TradingCentral;
            // The chart opens the sheet from the target's line.
            var sheet = Open<TradingCentralChartTargetSheetView>(activity, n => n.Push(chart.Resolve<IFactory<ISymbolContext, ITradingCentralTarget,
                ITradingCentralChartTargetSheetViewModel>>().Create(symbol, target)));
            // The sheet's heading joins the symbol name and the target price.
            Assert.Equal("EURUSD 1.092", sheet.FindViewById<TextView>(Resource.Id.TradingCentralChartTargetSymbolNameAndTargetPriceTextView).Text);

            sheet.FindViewById<ImageButton>(Resource.Id.TradingCentralChartTargetShowDetailsImageButton).PerformClick();
            // The details open as a fragment, and the test waits until its title is non-empty.
            var title = StartTests.WaitFor(() => activity.SupportFragmentManager.Fragments.OfType<TargetDetailsView>().FirstOrDefault(f => f.View != null)?.View
                .FindViewById<TextView>(Resource.Id.target_details_title) is { Text.Length: > 0 } shown ? shown : null);
            Assert.Equal("EUR/USD: rebound ahead", title.Text);
        }

        [Fact]
        public void TheBbspSheetOpensByNameWithTheStandInsSignalAndShowsItsAnalysis()
        {
            var (activity, chart, symbol, targets) = SignInForTargets();
            var target = targets.Bbsp;
            // The chart opens the sheet from the signal's line; a rising signal is a long one.
            var sheet = Open<BbspLongShortTargetSheetView>(activity, n => n.Push(chart.Resolve<BbspTargetChartSheetViewModelFactory>().Create(symbol, target)));
            // Term and symbol name are read from the sheet's two text views.
            Assert.Equal(("H4", "EURUSD"), (sheet.FindViewById<TextView>(Resource.Id.TargetTermTextView).Text,
                sheet.FindViewById<TextView>(Resource.Id.SymbolNameAndTargetPriceTextView).Text));

            sheet.FindViewById<ImageButton>(Resource.Id.ShowDetailsImageButton).PerformClick();
            // The analysis shows in an alert dialog on this activity, and its message is read the
            // same way as the stop-loss dialog's.
            var dialog = StartTests.WaitFor(() => Android.App.Dialog.Shown.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.Context == activity));
            var texts = (ViewGroup)dialog.GetButton((int)Android.Content.DialogButtonType.Positive).Parent;
            Assert.Equal("Buyers hold the 1.08 support.", ((TextView)texts.GetChildAt(1)).Text);
        }

        [Fact]
        public void AFibonacciRetracementChosenInTheDrawingsSheetIsPlacedThroughThePanelsTransformations()
        {
            var (activity, chart) = SignIn();
            var sheet = Open<ChartDrawingsSheetView>(activity, n => n.Push(typeof(IChartDrawingsSheetViewModel)));
            sheet.FindViewById(Resource.Id.ch_fibonacci_group).PerformClick();
            sheet.FindViewById(Resource.Id.ch_fibonacci_retracement).PerformClick();
            // Picking the retracement adds exactly one drawing prototype to the main-thread
            // repository, and it is tied to the chart's symbol.
            var prototype = chart.Resolve<IMainThreadDrawingRepository>().Items.OfType<IMainThreadDrawingPrototype>().Single();
            Assert.Equal("EURUSD", prototype.Memento.SymbolName);

            // The chart places it on its panel, which the panel's view lays out 600 by 400, over four
            // hours between 1.09 and 1.11.
            var panel = chart.Resolve<IPanelContext>();
            // With 600 pixels across four hours, each hour is 150 pixels; the 400 pixels down span
            // the 0.02 between 1.11 at the top and 1.09 at the bottom, so each pixel is 0.00005.
            panel.Bounds = new Bounds(0, 0, 600, 400);
            panel.SetVisibleRange(new DateTime(2024, 1, 1, 8, 0, 0), new DateTime(2024, 1, 1, 12, 0, 0), 1.09, 1.11);
            // The drawing is built from the prototype's ID and its levels, each wrapped in a
            // FibonacciLevel.
            var drawing = new UIThreadFibonacciRetracement(prototype.InstanceId, default,
                ((FibonacciRetracementMemento)prototype.Memento).Levels.Select(l => (IFibonacciLevel)new FibonacciLevel(l)).ToArray());
            var placement = chart.Resolve<IFibonacciRetracementPlacementStrategy>();
            var model = placement.CreatePrototype(drawing, new Bounds(0, 0, 600, 400), panel, chart.Resolve<IThreadSafeChartSymbol>());
            // The first point is at x 150, one hour in, so 9:00; y 300 is 1.11 minus 300 times
            // 0.00005, which is 1.095.
            placement.MovePoint(model, new PixelCoordinates(150, 300), panel);
            placement.PlacePoint(model);
            // The second point is at x 450, three hours in, so 11:00; y 100 gives 1.11 minus
            // 0.005, which is 1.105. This second PlacePoint must return true.
            placement.MovePoint(model, new PixelCoordinates(450, 100), panel);
            Assert.True(placement.PlacePoint(model));
            // Copies the placed model's points onto the drawing, which the assertions then read.
            chart.Resolve<IFibonacciRetracementInteractionStrategy>().UpdateDrawingPoints(model, drawing, panel);

            // Prices are rounded to six places because the pixel-to-price arithmetic in doubles is
            // not exact.
            Assert.Equal((new DateTime(2024, 1, 1, 9, 0, 0), 1.095), (drawing.StartPoint.DateTime, Math.Round(drawing.StartPoint.Price, 6)));
            Assert.Equal((new DateTime(2024, 1, 1, 11, 0, 0), 1.105), (drawing.EndPoint.DateTime, Math.Round(drawing.EndPoint.Price, 6)));
            // The 50 percent level lies halfway between 1.095 and 1.105, at 1.1, which maps to y
            // 200: (1.11 minus 1.1) divided by 0.00005.
            var half = model.Levels.Single(l => l.Percentage == 50);
            Assert.Equal((1.1, 200d), (Math.Round(half.Price, 6), Math.Round(half.StartPixelCoordinates.Y, 6)));
        }
    }
}
