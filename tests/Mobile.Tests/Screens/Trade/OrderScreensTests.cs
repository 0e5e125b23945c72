/*
 * All walks a view tree depth first and yields every view of the given type with the given id, so
 * tests can read list rows that share one id. The first test binds the main orders tab to a test
 * container's order repository and follows adds, cancels and removals through its rows and the
 * cancel-all bar. A symbol tab filters the same repository. The second test binds the
 * affected-symbol list, completes its symbol lookups by hand, and checks that tapping a row
 * navigates to that symbol's overview.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders;
using Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols;
using Mobile.Tests.Domain;
using Mobile.Tests.Infrastructure.Trading;
using Mobile.Tests.Screens.History;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Xunit;

namespace Mobile.Tests.Screens.Trade
{
    public class OrderScreensTests
    {
        /// <summary>
        /// A matching view is yielded before its children are searched, so results come in tree
        /// order; a view with the id but the wrong type is not yielded, yet its children are still
        /// searched.
        /// </summary>
        internal static IEnumerable<T> All<T>(View view, int id) where T : View
        {
            if (view.Id == id && view is T found)
            {
                yield return found;
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    foreach (var child in All<T>(group.GetChildAt(i), id))
                    {
                        yield return child;
                    }
                }
            }
        }

        [Fact]
        public void OrdersTabListsOrdersAndCancelsOneOrAll()
        {
            var server = new TestServer();
            using var resolver = TestContainer.Build(server, new TestDialogs());
            var orders = resolver.Resolve<IOrderRepository>();
            // One order is added before the tab is shown, so the first assertions see a single
            // row.
            orders.AddOrUpdate(new Order(7, "EURUSD", TradeSide.Buy, OrderType.Limit, 1000m, 1.1m));
            // The GBPUSD tab is created over the same repository and must list only that symbol's
            // orders.
            var symbolTab = resolver.Resolve<Core.Container.IFactory<string, SymbolOrdersTabViewModel>>().Create("GBPUSD");
            var view = ScreenHost.Show(new MainOrdersTabView(), resolver.Resolve<MainOrdersTabViewModel>()).View;

            Assert.Equal(new[] { "EURUSD" }, All<TextView>(view, Resource.Id.order_symbol_name).Select(t => t.Text));
            // With a single order, the bar holding cancel all is gone.
            Assert.Equal(ViewStates.Gone, ((View)All<Button>(view, Resource.Id.cancel_all_button).Single().Parent).Visibility);

            orders.AddOrUpdate(new Order(8, "GBPUSD", TradeSide.Sell, OrderType.Stop, 2000m, 1.3m));
            // Descriptions join the side and the order type, and the rows follow the order in
            // which the orders were added.
            Assert.Equal(new[] { "Buy Limit", "Sell Stop" }, All<TextView>(view, Resource.Id.order_description).Select(t => t.Text));
            // Only order 8 is on GBPUSD, so the symbol tab shows just that order.
            Assert.Equal(new long[] { 8 }, symbolTab.Items.Select(i => i.Order.Id));

            // Last picks the row of order 8, and its cancel sends one request; cancel all then
            // sends one per order, giving 8, then 7 and 8.
            All<Button>(view, Resource.Id.order_cancel_button).Last().PerformClick();
            All<Button>(view, Resource.Id.cancel_all_button).Single().PerformClick();
            // Cancel requests leave orders in the repository, which is why cancel all still sends
            // 8; only Remove takes them out.
            Assert.Equal(new long[] { 8, 7, 8 }, server.Sent.Cast<ProtoCancelOrderReq>().Select(r => r.OrderId));

            orders.Remove(7);
            orders.Remove(8);
            // With the repository empty, the no-orders text shows.
            Assert.Equal(ViewStates.Visible, All<TextView>(view, Resource.Id.no_orders_text_view).Single().Visibility);
        }

        [Fact]
        public void TappingAnAffectedSymbolOpensItsOverview()
        {
            var symbols = new TestSymbolRepository();
            var navigation = new TestNavigation();
            using var resolver = TestContainer.Build(symbols, navigation, new FindAndAddSymbolTreeViewTests.TestOverview());
            var viewModel = resolver.Resolve<AffectedSymbolListViewModel>();
            // XXX is a symbol that the lookup below does not find.
            viewModel.Initialize(new[] { "EURUSD", "XXX" });
            var view = ScreenHost.Show(new AffectedSymbolListView(), viewModel).View;

            // Each name starts its own lookup request, and they are completed here in order; the
            // null result for XXX leaves that symbol out of the list.
            symbols.Requests[0].Promise.RaiseCompleted(new GetSymbolModelResult(new TestSymbol(null, null, Name: "EURUSD", Description: "Euro vs US Dollar")));
            symbols.Requests[1].Promise.RaiseCompleted(new GetSymbolModelResult(null));
            Assert.Equal(new[] { "Euro vs US Dollar" }, All<TextView>(view, Resource.Id.Description).Select(t => t.Text));

            (All<TextView>(view, Resource.Id.Name).Single().Parent as View)!.PerformClick();
            // The navigation target is the overview stub registered in the container, and it
            // carries the tapped symbol's name.
            Assert.Equal("EURUSD", Assert.IsType<FindAndAddSymbolTreeViewTests.TestOverview>(navigation.Calls.Single()).Parameters.SymbolName);
        }
    }
}
