using System;
using Android.App;
using Android.Widget;
using Common.Domain.Server;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Connection.Protobuf.Server.Common;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Xunit;

namespace Mobile.Tests.Screens.Trade
{
    public class SymbolTradeScreensTests
    {
        [Fact]
        public void BuyingAfterConfirmationSendsTheMarketOrderAndTellsOfItsRefusal()
        {
            new DroidBindingInitializer().Initialize();
            var activity = new Activity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            var view = new SymbolTradeViewRegularTradeButtonsContentView(activity, null);

            var server = new TestServer { Answer = _ => new OperationResultArgs(new ProtoOrderErrorEvent { ErrorCode = ProtoErrorCode.NoMoney }, null) };
            var dialogs = new TestDialogs { Answer = true };
            using var resolver = TestContainer.Build(server, dialogs);
            var quotes = new SymbolQuotesViewModel();
            decimal? volume = 0m;
            var viewModel = new SymbolRegularTradeViewModel("EURUSD", quotes, () => volume, resolver.Resolve<Common.Domain.Trading.Orders.IOrderService>(),
                dialogs, resolver.Resolve<Mobile.ViewModels.Commands.IMobileRelayCommandFactory>());
            view.DataContext = viewModel;
            activity.SetContentView(view);
            var buy = view.FindViewById<Android.Views.View>(Resource.Id.BuyButton);

            quotes.Update(new Quote(1.1000m, new DigitsInfo(4, 1)), new Quote(1.1002m, new DigitsInfo(4, 1)));
            Assert.False(buy.Enabled);
            volume = 1000m;
            viewModel.OnVolumeChanged();
            Assert.True(buy.Enabled);
            Assert.Equal("1.1002", buy.FindViewById<TextView>(Resource.Id.currentSpotPriceTextView).Text);

            buy.FindViewById<Button>(Resource.Id.tradeButton).PerformClick();
            var order = Assert.IsType<ProtoNewOrderReq>(Assert.Single(server.Sent));
            Assert.Equal(("EURUSD", ProtoTradeSide.Buy, ProtoOrderType.Market, 1000d), (order.SymbolName, order.TradeSide, order.OrderType, order.Volume));
            Assert.Contains("insufficient funds", dialogs.Shown[1].Item2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
