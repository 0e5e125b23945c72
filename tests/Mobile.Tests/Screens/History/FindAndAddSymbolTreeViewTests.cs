/*
 * Walks the find-and-add symbol screen from an empty tree to a filtered list and an applied
 * watchlist change. Test doubles stand in for the server: TestWatchlist keeps whatever is saved as
 * its symbols, and TestOverview records the parameters it is initialised with. TestNavigation
 * records each view model navigated to. The test flips readiness flags to drive loading and checks
 * each step on the live views.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Tests.Domain;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols.Trade;
using Xunit;

namespace Mobile.Tests.Screens.History
{
    public class FindAndAddSymbolTreeViewTests
    {
        /// <summary>
        /// The watchlist as the server would give it, keeping what the app saves.
        /// </summary>
        public sealed class TestWatchlist : TestReadyStatus, ICurrentWatchlistRepository, IWatchlist
        {
            /// <summary>
            /// Starts with EURUSD, so applying adds to an existing list rather than filling an
            /// empty one.
            /// </summary>
            public IReadOnlyList<string> Symbols { get; set; } = new[] { "EURUSD" };
            /// <summary>
            /// The repository is its own current watchlist.
            /// </summary>
            public IWatchlist Current => this;
            /// <summary>
            /// Replaces the whole list with what was saved.
            /// </summary>
            public void Save(IReadOnlyList<string> symbols) => Symbols = symbols;
        }

        /// <summary>
        /// The symbol overview that a symbol row opens.
        /// </summary>
        public sealed class TestOverview : ViewModel, ISymbolOverviewViewModel
        {
            public SymbolOverviewViewModelParameters Parameters;
            public Task Initialization => Task.CompletedTask;
            /// <summary>
            /// Stores the parameters and completes at once, so the test can read which symbol was
            /// opened.
            /// </summary>
            public Task InitializeAsync(SymbolOverviewViewModelParameters parameters) => Task.FromResult(Parameters = parameters);
            public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel => null;
            public IUIThreadCollection<ITabViewModel> Tabs => null;
            public ITabViewModel SelectedTab { get; set; }
            public void Dispose() { }
        }

        [Fact]
        public void FilteringListsTheMatchesAndApplySavesTheAddedSymbol()
        {
            var forex = new TestAssetClass(1, true, "Forex");
            var symbols = new TestSymbolRepository();
            symbols.Symbols.AddRange(new ISymbol[] { new TestSymbol(null, null, Name: "EURUSD", Description: "Euro vs Dollar", AssetClass: forex),
                new TestSymbol(null, null, Name: "GBPUSD", Description: "Pound vs Dollar", AssetClass: forex) });
            var watchlist = new TestWatchlist { IsReady = true };
            var navigation = new TestNavigation();
            var overview = new TestOverview();
            // The overview instance is registered, so a symbol row's navigation opens this very
            // object.
            using var resolver = TestContainer.Build(symbols, watchlist, navigation, overview);
            var viewModel = resolver.Resolve<IFindAndAddSymbolTreeViewModel>();
            var view = ScreenHost.Show(new FindAndAddSymbolTreeView(), viewModel).View;
            var apply = view.FindViewById<View>(Resource.Id.find_and_add_symbol_tree_save_button);
            // Apply stays disabled until the symbols are ready.
            Assert.False(apply.Enabled);

            // Becoming ready fills the tree with a single Forex expander.
            symbols.IsReady = true;
            var tree = view.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.symbols_tree_decorated_recycler_view);
            Assert.Equal("Forex", tree.GetChildAt(0).FindViewById<TextView>(Resource.Id.expander_title).Text);
            tree.GetChildAt(0).PerformClick();
            // Expanding gives the header plus both Forex symbols, 3 rows in all.
            Assert.Equal(3, tree.ChildCount);
            Assert.True(apply.Enabled);

            // Neither name contains the filter, so it matches the description without regard to
            // case: pound finds GBPUSD through Pound vs Dollar.
            view.FindViewById<DecoratedEditText>(Resource.Id.find_and_add_symbol_tree_filter_edit).Text = "pound";
            var list = view.FindViewById<DecoratedRecyclerView>(Resource.Id.symbols_list_decorated_recycler_view);
            // A non-empty filter hides the tree and shows the flat list.
            Assert.Equal((ViewStates.Gone, ViewStates.Visible), (tree.Visibility, list.Visibility));
            var row = Assert.Single(Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt));
            Assert.Equal("GBPUSD", row.FindViewById<TextView>(Resource.Id.symbol_name_text_view).Text);
            row.FindViewById<View>(Resource.Id.symbol_navigate_click_area).PerformClick();
            // Tapping the name initialises the overview with that symbol.
            Assert.Equal("GBPUSD", overview.Parameters.SymbolName);
            row.FindViewById<View>(Resource.Id.symbol_navigate_checkbox_click_area).PerformClick();
            // The checkbox area marks the symbol for adding.
            Assert.True(row.FindViewById<CheckBox>(Resource.Id.add_symbol_to_watch_list_check_box).Checked);

            apply.PerformClick();
            // The added symbol comes after the one already there.
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, watchlist.Symbols);
            // Two navigations in order: the overview from the row tap, then the screen's own view
            // model from the apply tap.
            Assert.Equal(new object[] { overview, viewModel }, navigation.Calls);
        }
    }
}
