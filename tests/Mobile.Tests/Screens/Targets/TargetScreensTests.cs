/*
 * Tests the target trading sheets, with the test class itself standing in for the signal data. It
 * implements the target, story and Bbsp target interfaces and answers their properties with fixed
 * prices. The constructor builds a test container over a recording trading server and an
 * always-confirming dialog stub, then resumes the one activity that every sheet is built on. Each
 * test resolves a sheet view model through a container factory and binds it to its view. Trade
 * then types a volume, feeds quotes and taps a button, and the test inspects what reached the
 * server or the dialogs.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Context;
using Common.Domain.Server;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Signals.Bbsp;
using Common.Domain.Trading.Signals.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
using Mobile.Tests.Domain;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.Screens.Trade;
using static Mobile.Tests.App.Controls.SizeAndQuickTradeControlTests;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Xunit;

namespace Mobile.Tests.Screens.Targets
{
    /// <summary>
    /// Signals' sheets over the trading server's connection; the signals are this class.
    /// </summary>
    public class TargetScreensTests : ITradingCentralTarget, ITargetStory, IBbspTarget, IBlotterTargetDetailsViewModelFactory, IDisposable
    {
        /// <summary>
        /// Every request gets a successful result wrapping a blank ProtoNewOrderReq, so trades
        /// complete; Sent keeps each request for the assertions.
        /// </summary>
        private readonly TestServer _server = new TestServer { Answer = _ => new OperationResultArgs(new ProtoNewOrderReq(), null) };
        /// <summary>
        /// Answer = true accepts every dialog, so a trade that asks for confirmation goes on to
        /// send; Shown keeps each dialog's title and message.
        /// </summary>
        private readonly TestDialogs _dialogs = new TestDialogs { Answer = true };
        /// <summary>
        /// Built from the server, the dialogs and this class, so the target factories it serves
        /// read their signal from the properties below.
        /// </summary>
        private readonly IResolver _container;
        private readonly Activity _activity = new Activity();
        private readonly ISymbolContext _symbol = new SymbolContext(new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"), Name: "EURUSD"));

        public TargetScreensTests()
        {
            // The app's containers are put back before the build, so each instance starts from
            // them whatever an earlier test left.
            ScreenHost.UseAppContainers();
            _container = TestContainer.Build(_server, _dialogs, this);
            // The shared activity is resumed before any sheet view is created on it.
            ScreenHost.Resume(_activity);
        }

        /// <summary>
        /// The chart sheet's test sets its own root container: the app's go back for later tests.
        /// </summary>
        public void Dispose() => ScreenHost.UseAppContainers();

        /// <summary>
        /// Story returns this object, so Title, Summary and ChartType come from the same class as
        /// the prices.
        /// </summary>
        public ITargetStory Story => this;
        public string ImageUrl => null;
        public TargetTerm Term => TargetTerm.ShortTerm;
        public bool IsRising => true;
        public decimal TargetPrice => 1.2m;
        public decimal StopPrice => 1.1m;
        public DateTime UtcTime => new DateTime(2030, 1, 2, 10, 30, 0, DateTimeKind.Utc);
        public string Title => "Title";
        public string Summary => "Summary";
        /// <summary>
        /// ChartType is what the neutral sheet's header subject shows.
        /// </summary>
        public string ChartType => "H4";
        /// <summary>
        /// Explicit implementation: the Bbsp direction is nullable and set per test through
        /// _isBbspRising, apart from the always-true IsRising of the other target interface.
        /// </summary>
        bool? IBbspTarget.IsRising => _isBbspRising;
        public decimal ResistPrice => 1.25m;
        public decimal SupportPrice => 1.15m;
        public string Details => "Support holds";
        public IViewModel Create(ISymbolContext symbolContext, ITargetConstantContext<ITradingCentralTarget> targetContext) => null;

        /// <summary>
        /// Left null unless a test sets it; the short-signal test sets false before it resolves its
        /// sheet content.
        /// </summary>
        private bool? _isBbspRising;

        /// <summary>
        /// Trade types the volume, feeds two quotes of 1.1500 and 1.1502 through the cast to
        /// TargetTradeViewModel so that the buttons have prices, and then clicks the button. It
        /// returns null when nothing was sent; otherwise it returns the one order request, and
        /// Assert.Single fails if the click sent more than one.
        /// </summary>
        private ProtoNewOrderReq Trade(TargetTradeView form, ITargetTradeViewModel viewModel, string volume, int buttonId)
        {
            form.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner).Text = volume;
            ((TargetTradeViewModel)viewModel).QuotesViewModel.Update(new Quote(1.1500m, new DigitsInfo(4, 1)), new Quote(1.1502m, new DigitsInfo(4, 1)));
            form.FindViewById<TradeButtonWithoutTrendDirection>(buttonId).PerformClick();
            return _server.Sent.Count == 0 ? null : Assert.IsType<ProtoNewOrderReq>(Assert.Single(_server.Sent));
        }

        [Fact]
        public void SignalsBuyIsSentWithItsTargetAndStopAfterConfirmation()
        {
            // The factory takes the symbol and this class as the target, so the sheet shows EURUSD
            // and the 1.2 target price.
            var viewModel = _container.Resolve<IFactory<ISymbolContext, ITradingCentralTarget, ITradingCentralChartTargetSheetViewModel>>().Create(_symbol, this);
            var view = new TradingCentralChartTargetSheetView(_activity) { DataContext = viewModel };
            // ShortTerm reads as "Short term", and the symbol line joins the symbol name with the
            // target price.
            Assert.Equal(("Short term", "EURUSD 1.2"), (view.FindViewById<TextView>(Resource.Id.TradingCentralChartTargetTermTextView).Text,
                view.FindViewById<TextView>(Resource.Id.TradingCentralChartTargetSymbolNameAndTargetPriceTextView).Text));
            var form = view.FindViewById<TargetTradeView>(Resource.Id.TradingCentralChartTargetTradeContainer);
            // With IsRising true, the sell button is not shown.
            Assert.NotEqual(ViewStates.Visible, form.FindViewById<View>(Resource.Id.ViewTargetTrade_SellButton).Visibility);

            var order = Trade(form, viewModel.TargetActionSheetContentViewModel.TradeViewModel, "1000", Resource.Id.ViewTargetTrade_BuyButton);

            // The stop loss and take profit come from StopPrice 1.1 and TargetPrice 1.2, and the
            // typed 1000 arrives as the volume; the protobuf fields are doubles, hence the d
            // suffixes.
            Assert.Equal(("EURUSD", ProtoTradeSide.Buy, 1000d, 1.1d, 1.2d), (order.SymbolName, order.TradeSide, order.Volume, order.StopLoss, order.TakeProfit));
            // The order goes out only after the confirmation dialog, which the stub accepts; its
            // message names the side, the volume and the symbol.
            Assert.Equal("Buy 1000 EURUSD?", _dialogs.Shown[0].Item2);
        }

        [Fact]
        public void ShortSignalSellsWithoutTheStopSwitchedOff()
        {
            // Set before resolving, so the content reads a falling signal and offers the sell
            // side.
            _isBbspRising = false;
            var content = _container.Resolve<IFactory<ISymbolContext, IBbspTarget, IBbspLongShortTargetChartSheetContentViewModel>>().Create(_symbol, this);
            var view = new BbspLongShortTargetSheetView(_activity)
            {
                DataContext = new BbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>(content, _container.Resolve<IMainThreadChartColorsViewModel>())
            };
            var form = view.FindViewById<TargetTradeView>(Resource.Id.TargetTradeView);
            // With the stop switched off, the order must carry no stop loss at all, which
            // HasStopLoss false checks below.
            form.FindViewById<CompoundButton>(Resource.Id.ViewTargetTrade_StopLoss_Switch).Checked = false;

            var order = Trade(form, content.TradeViewModel, "2", Resource.Id.ViewTargetTrade_SellButton);

            // For this short, the take profit is the support level 1.15, and the volume 2 is sent
            // as typed.
            Assert.Equal((ProtoTradeSide.Sell, 2d, false, 1.15d), (order.TradeSide, order.Volume, order.HasStopLoss, order.TakeProfit));
        }

        [Fact]
        public void VolumeOfZeroShowsItsErrorAndSendsNothing()
        {
            var viewModel = _container.Resolve<IFactory<ISymbolContext, ITradingCentralTarget, ITradingCentralChartTargetSheetViewModel>>().Create(_symbol, this);
            var form = new TradingCentralChartTargetSheetView(_activity) { DataContext = viewModel }.FindViewById<TargetTradeView>(Resource.Id.TradingCentralChartTargetTradeContainer);

            // A volume of 0 fails validation before anything is sent, so Trade returns null.
            var order = Trade(form, viewModel.TargetActionSheetContentViewModel.TradeViewModel, "0", Resource.Id.ViewTargetTrade_BuyButton);

            var spinner = form.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner);
            // Besides the spinner's error message, the buy button turns disabled while the amount
            // is invalid.
            Assert.Equal((null, "The amount must be equal or greater than 1", false), (order, spinner.Error, form.FindViewById<View>(Resource.Id.ViewTargetTrade_BuyButton).Enabled));
        }

        [Fact]
        public void ChartSheetsQuickBuySendsTheTypedSize()
        {
            // This test builds its own container with culture, symbol and watchlist stubs but
            // shares _server, so Sent still records its orders; the using disposes the container
            // at the end.
            using var resolver = TestContainer.Build(_server, _dialogs, new LtrCulture(), new TestSymbolRepository(), new Mobile.Tests.Screens.History.FindAndAddSymbolTreeViewTests.TestWatchlist());
            // The chart trade sheet is resolved through a factory keyed by symbol name and quotes.
            var view = SymbolTradeScreensTests.Show(resolver, activity => new ChartSymbolTradeSheetView(activity),
                r => r.Resolve<IFactory<string, ISymbolQuotesViewModel, IChartSymbolTradeSheetViewModel>>().Create("EURUSD", SymbolTradeScreensTests.Quotes()));

            view.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner).Text = "3000";
            // The quick buy control holds an inner tradeButton, and the click has to go to that
            // inner button.
            view.FindViewById<View>(Resource.Id.quickTradeBuyButton).FindViewById<Button>(Resource.Id.tradeButton).PerformClick();

            var order = Assert.IsType<ProtoNewOrderReq>(Assert.Single(_server.Sent));
            // The typed 3000 is the volume sent.
            Assert.Equal(("EURUSD", ProtoTradeSide.Buy, 3000d), (order.SymbolName, order.TradeSide, order.Volume));
        }

        [Fact]
        public void NeutralSignalShowsItsLevelsAndItsDetails()
        {
            var content = _container.Resolve<IFactory<ISymbolContext, IBbspTarget, IBbspNeutralTargetChartSheetContentViewModel>>().Create(_symbol, this);
            var view = new BbspNeutralTargetSheetView(_activity)
            {
                DataContext = new BbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>(content, _container.Resolve<IMainThreadChartColorsViewModel>())
            };
            // Box is the shared prefix of the neutral sheet's view ids; Text looks each id up by
            // name at run time from the prefix plus a suffix.
            const string Box = "fullscreenchart_sheets_bbsp_neutral_target_";
            string Text(string id) => view.FindViewById<TextView>(_activity.Resources.GetIdentifier(Box + id, "id", null)).Text;

            // Show details opens a dialog whose title is the symbol and whose message is the
            // signal's Details.
            view.FindViewById<ImageButton>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_showdetails_imagebutton).PerformClick();
            // Checking the switch sets DisplayAllLevels on the content's settings view model
            // through the binding.
            view.FindViewById<CompoundButton>(Resource.Id.fullscreenchart_sheets_bbsp_neutral_target_settings_displayall_switch).Checked = true;

            Assert.Equal(("H4", "EURUSD", "1.25", "1.15"), (Text("header_subject_textview"), Text("header_symbolname_textview"),
                Text("pricebox_resist_value_textview"), Text("pricebox_support_value_textview")));
            Assert.Equal(("EURUSD", "Support holds"), (_dialogs.Shown[0].Item1, _dialogs.Shown[0].Item2));
            Assert.True(content.SettingsViewModel.DisplayAllLevels);
            // The neutral sheet sends no orders.
            Assert.Empty(_server.Sent);
        }
    }
}
