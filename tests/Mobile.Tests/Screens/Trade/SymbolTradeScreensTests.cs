/*
 * Drives the symbol trade screens through their Android views against recording doubles for the
 * server, dialogs and navigation, resolved from a test container. Each test builds the container
 * and shows a view whose binding context is a view model made by a resolved factory. It then types
 * sizes or prices, taps buttons, and checks both what the view shows and the single request the
 * server received. Quotes gives every test a bid of 1.1000 and an ask of 1.1002, so each price
 * check below is judged against that spread.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Server;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Application;
using Core.Binding.BindingContext;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Tests.Domain;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.Screens.History;
using static Mobile.Tests.App.Controls.SizeAndQuickTradeControlTests;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Xunit;

namespace Mobile.Tests.Screens.Trade
{
    public class SymbolTradeScreensTests
    {
        /// <summary>
        /// The app's exports with the server and dialog doubles and a left-to-right device
        /// culture as the root container, then a resumed activity showing the view bound to the
        /// view model that <paramref name="viewModel"/> makes.
        /// </summary>
        internal static T Show<T>(IResolver resolver, Func<Activity, T> create, Func<IResolver, object> viewModel) where T : View, IMvxBindingContextOwner
        {
            // Runs before anything else, so the binding setup and the root resolver are in place
            // for every view and view model created after it.
            new DroidBindingInitializer().Initialize();
            RootResolver.Instance = resolver;
            _ = new Application();
            var activity = ScreenHost.Resume(new Activity());
            var view = create(activity);
            // The view model factory gets the same resolver that was just made root, and the data
            // context is set before the view is attached to the activity.
            view.BindingContext.DataContext = viewModel(resolver);
            activity.SetContentView(view);
            return view;
        }

        internal static SymbolQuotesViewModel Quotes()
        {
            var quotes = new SymbolQuotesViewModel();
            // The first quote is the bid and the second the ask: the tests read 1.1000 back as the
            // bid and 1.1002 on the buy button.
            quotes.Update(new Quote(1.1000m, new DigitsInfo(4, 1)), new Quote(1.1002m, new DigitsInfo(4, 1)));
            return quotes;
        }

        [Fact]
        public void BuyingAfterConfirmationSendsTheMarketOrder()
        {
            var server = new TestServer();
            // The dialogs answer yes, so the confirmation that comes before the buy lets the order
            // through.
            var dialogs = new TestDialogs { Answer = true };
            using var resolver = TestContainer.Build(server, dialogs, new LtrCulture());
            var size = new SizeValuesViewModel();
            var view = Show(resolver, activity => new SymbolTradeViewRegularTradeButtonsContentView(activity, null),
                r => r.Resolve<IFactory<string, ISymbolQuotesViewModel, ISizeValuesViewModel, ISymbolRegularTradeViewModel>>().Create("EURUSD", Quotes(), size));
            var buy = view.FindViewById<View>(Resource.Id.BuyButton);

            // With no size set the buy button is disabled; setting 1000 on the size view model
            // enables it through the binding.
            Assert.False(buy.Enabled);
            size.Value = 1000m;
            Assert.True(buy.Enabled);
            Assert.Equal("1.1002", buy.FindViewById<TextView>(Resource.Id.currentSpotPriceTextView).Text);

            // The click goes to the trade button inside the buy view; Assert.Single also proves
            // that exactly one request was sent.
            buy.FindViewById<Button>(Resource.Id.tradeButton).PerformClick();
            var order = Assert.IsType<ProtoNewOrderReq>(Assert.Single(server.Sent));
            // The request carries volume as a double, so the 1000m size is compared as 1000d.
            Assert.Equal(("EURUSD", ProtoTradeSide.Buy, ProtoOrderType.Market, 1000d), (order.SymbolName, order.TradeSide, order.OrderType, order.Volume));
        }

        [Fact]
        public void QuickTradeTapSendsTheTypedSizeAtOnceAndASizeBelowOneUnitIsRefused()
        {
            var server = new TestServer();
            using var resolver = TestContainer.Build(server, new TestDialogs(), new LtrCulture());
            var view = Show(resolver, activity => new SymbolTradeMarketOrderView(activity, null),
                r => r.Resolve<IFactory<string, ISymbolQuotesViewModel, ISymbolTradeViewModel>>().Create("EURUSD", Quotes()));
            var size = view.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner);
            var buy = view.FindViewById<View>(Resource.Id.quickTradeBuyButton);
            // On the market order view the regular buttons area is hidden.
            Assert.Equal(ViewStates.Gone, view.FindViewById<View>(Resource.Id.symboltradeviewregularbuttonscontentview).Visibility);

            // 0.5 is below one unit, so the size field shows its error and the quick buy is
            // disabled.
            size.Text = "0.5";
            Assert.Equal((true, false), (size.ErrorEnabled, buy.Enabled));

            // The typed 2000 becomes the volume of the market order that the single tap sends.
            size.Text = "2000";
            buy.FindViewById<Button>(Resource.Id.tradeButton).PerformClick();
            var order = Assert.IsType<ProtoNewOrderReq>(Assert.Single(server.Sent));
            Assert.Equal(("EURUSD", ProtoTradeSide.Buy, ProtoOrderType.Market, 2000d), (order.SymbolName, order.TradeSide, order.OrderType, order.Volume));
        }
    
        [Fact]
        public void LimitTabPlacesAPendingOrderAtThePickedPriceOnlyOnTheRightSideOfTheMarket()
        {
            var server = new TestServer();
            using var resolver = TestContainer.Build(server, new TestDialogs(), new LtrCulture(), new TestSymbolRepository(), new FindAndAddSymbolTreeViewTests.TestWatchlist());
            // Captured inside the factory lambda so the test can set the pending price directly on
            // the view model, as the chart would.
            ISymbolTradeWithInfoViewModel panel = null;
            var view = Show(resolver, activity => new SymbolTradeView(activity, null),
                r => panel = r.Resolve<IFactory<string, ISymbolQuotesViewModel, ISymbolTradeWithInfoViewModel>>().Create("EURUSD", Quotes()));
            var pending = view.FindViewById<View>(Resource.Id.symbol_widget_trade_pending_order_view);
            var place = pending.FindViewById<Button>(Resource.Id.PlaceOrderButton);
            // The pending order area stays hidden until the limit tab is chosen.
            Assert.Equal(("EURUSD", ViewStates.Gone), (view.FindViewById<TextView>(Resource.Id.textview_symbol_name).Text, pending.Visibility));

            view.FindViewById<TextView>(Resource.Id.symbol_trade_widget_limit).PerformClick();
            pending.FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner).Text = "3000";
            // The price picked on the chart: a buy limit above the ask would fill at once.
            panel.PendingOrderViewModel.Price = 1.2m;
            // With the ask at 1.1002, a buy limit at 1.2 is on the wrong side, so the area is
            // visible but Place stays disabled.
            Assert.Equal((ViewStates.Visible, false), (pending.Visibility, place.Enabled));

            // 1.09 is below the ask, so Place enables and its text gives side, type and price.
            panel.PendingOrderViewModel.Price = 1.09m;
            Assert.Equal("Buy Limit 1.09", place.Text);
            place.PerformClick();
            var order = Assert.IsType<ProtoNewOrderReq>(Assert.Single(server.Sent));
            Assert.Equal((ProtoOrderType.Limit, ProtoTradeSide.Buy, 3000d, 1.09d), (order.OrderType, order.TradeSide, order.Volume, order.Price));
        }

        [Fact]
        public void ModifyingAPendingOrdersPriceSendsTheAmendmentAndAPriceOnTheWrongSideIsRefused()
        {
            // The server answers every request with a result, so the amendment completes and the
            // success dialog and navigation follow.
            var server = new TestServer { Answer = _ => new OperationResultArgs(new object(), null) };
            var dialogs = new TestDialogs();
            var navigation = new TestNavigation();
            using var resolver = TestContainer.Build(server, dialogs, navigation);
            var order = new Order(7, "EURUSD", TradeSide.Buy, OrderType.Limit, 1000m, 1.09m);
            var viewModel = resolver.Resolve<IFactory<IOrder, ISymbolQuotesViewModel, ModifyPendingOrderViewModel>>().Create(order, Quotes());
            var view = ScreenHost.Show(new ModifyPendingOrderView(), viewModel).View;
            var price = view.FindViewById<NumericControl>(Resource.Id.entryPriceValue);
            var modify = view.FindViewById<Button>(Resource.Id.modifyButton);
            // The description joins side, type, volume and symbol, and the bid line shows the
            // quote as 1.1000.
            Assert.Equal(("Buy Limit 1000 EURUSD", "Bid: 1.1000"), (view.FindViewById<TextView>(Resource.Id.pendingOrderDescription).Text, view.FindViewById<TextView>(Resource.Id.bidTextView).Text));

            price.Text = "1.2";
            // For a buy limit the entry must be below the ask of 1.1002, so 1.2 sets the error and
            // disables Modify.
            Assert.Equal(("The price must be below 1.1002", false), (price.Error, modify.Enabled));

            price.Text = "1.095";
            (viewModel.StopLossViewModel.IsEnabled, viewModel.StopLossViewModel.Price) = (true, 1.0852m);
            // The stop loss was enabled and priced on the view model just above; this checks that
            // the binding carried it into the nested protection control.
            Assert.Equal("1.0852", view.FindViewById(Resource.Id.pendingOrderStopLossView).FindViewById<NumericControl>(Resource.Id.protectionPriceControl).Text);
            modify.PerformClick();
            var amend = Assert.IsType<ProtoAmendOrderReq>(Assert.Single(server.Sent));
            // The amendment keeps order ID 7 and volume 1000 and carries the new entry of 1.095
            // and the stop loss of 1.0852.
            Assert.Equal((7L, 1.095d, 1000d, 1.0852d), (amend.OrderId, amend.Price, amend.Volume, amend.StopLoss));
            Assert.Equal("The stop loss and entry price of the order with ID 7 were successfully modified", Assert.Single(dialogs.Shown).Item2);
            // Exactly one navigation call is made, and it is made with this view model.
            Assert.Same(viewModel, Assert.Single(navigation.Calls));
        }
    }
}
