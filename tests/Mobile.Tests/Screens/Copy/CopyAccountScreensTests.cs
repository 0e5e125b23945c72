/*
 * Exercises the copy-trading follower screens: the parent-account selector with its broker-grouped
 * popup, the dialog that hands back a chosen investment, the equity chart canvas and the follower
 * action-menu header. Shared fixtures come from CopyScreens, whose account source must be filled
 * before a view model is resolved, because the view models list the accounts they read from it.
 * Expected money texts are built with the same formatter the screens use, so the asserts follow
 * its output rather than a fixed string. Each test opens its own resumed activity and checks
 * rendered text, selection, popup state and the dialogs or navigation calls left behind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Copy.Accounts;
using Common.Domain.Copy.Equity;
using Common.Domain.Copy.Followers;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.LocalizedStrings;
using Mobile.Tests.Copy;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Instrumentation.Formatting;
using Xunit;

namespace Mobile.Tests.Screens.Copy
{
    public sealed class CopyAccountScreensTests
    {
        /// <summary>
        /// Live and Demo share the broker North while Other stands alone under South, so the popup
        /// shows two broker groups. The second argument set to true is what the broker details show
        /// as MobileStrings.Live.
        /// </summary>
        private static readonly CopyParentAccount Live = new CopyParentAccount(1001, true, "North", 1234.5m, "USD", 2);
        private static readonly CopyParentAccount Demo = new CopyParentAccount(1002, false, "North", 50m, "EUR", 2);
        private static readonly CopyParentAccount Other = new CopyParentAccount(2001, true, "South", 10m, "USD", 2);

        /// <summary>
        /// Formats an amount with two decimals followed by its currency code, as the account
        /// details lines do; 50 and EUR give the formatter's two-decimal text followed by " EUR".
        /// </summary>
        private static string Money(decimal amount, string currency) => $"{CopyScreens.Copy.Resolve<IMoneyFormatter>().FormatWithPrecision(amount, 2)} {currency}";

        private static string Text(View parent, int id) => parent.FindViewById<TextView>(id).Text;

        /// <summary>
        /// Sets three accounts, binds a selector view attached to a resumed activity and clicks its
        /// combo box, so the popup is already open when the tuple is returned. The accounts are set
        /// first because the resolved view model takes its list from them.
        /// </summary>
        private static (CopyAccountSelectorView View, IAccountSelectorViewModel ViewModel, MaterialComboBoxWithMultipleLayouts Combo, ListPopupWindow Popup) ShowSelector()
        {
            CopyScreens.Accounts.ParentAccounts = new[] { Live, Demo, Other };
            var activity = CopyScreens.Resumed<Android.App.Activity>();
            var view = new CopyAccountSelectorView(activity);
            activity.SetContentView(view);
            var viewModel = CopyScreens.Copy.Resolve<IAccountSelectorViewModel>();
            view.DataContext = viewModel;
            var combo = view.FindViewById<MaterialComboBoxWithMultipleLayouts>(Resource.Id.miriNex_CopyAccountSelectorView_AccountSelectorComboBox);
            combo.PerformClick();
            // The popup is fetched through the history tests' helper for this combo box.
            var popup = History.AlertRowsTests.Popup(combo);
            return (view, viewModel, combo, popup);
        }

        [Fact]
        public void PickedAccountShowsWithItsBrokerAndBalance()
        {
            var (view, viewModel, combo, popup) = ShowSelector();
            string Selected() => Text(combo, Resource.Id.miriNex_ParentAccountItemView_LoginTextView);
            string Broker() => Text(view, Resource.Id.miriNex_CopyAccountSelectorView_BrokerNameTextView);
            string Details() => Text(view, Resource.Id.miriNex_CopyAccountSelectorView_AccountDetailsTextView);

            // Before any pick, the first account, 1001, is selected along with its broker and
            // balance.
            Assert.Equal(("1001", "North", Money(1234.5m, "USD")), (Selected(), Broker(), Details()));
            // Rows are read in list order; broker headings and account rows are mixed, so each
            // row's text comes from whichever of the two text views it has.
            var rows = Enumerable.Range(0, popup.ListView.ChildCount).Select(popup.ListView.GetChildAt).ToList();
            // Each broker heading comes just before its accounts: North with logins 1001 and 1002,
            // then South with 2001.
            Assert.Equal(new[] { "North", "1001", "1002", "South", "2001" },
                rows.Select(r => (r.FindViewById<TextView>(Resource.Id.miriNex_BrokerItemView_BrokerNameWithPlantStatusTextView) ?? r.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_LoginTextView)).Text));
            Assert.Equal(Money(50m, "EUR"), Text(rows[2], Resource.Id.miriNex_ParentAccountItemView_DetailsTextView));

            // Row 4 is account 2001, the only account under South.
            rows[4].PerformClick();

            // Picking it switches the login, broker and balance, and adds the Live label to the
            // broker details.
            Assert.Equal(("2001", "South", MobileStrings.Live, Money(10m, "USD")), (Selected(), Broker(), Text(view, Resource.Id.miriNex_CopyAccountSelectorView_BrokerDetailsTextView), Details()));
            Assert.Same(Other, ((Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items.IParentAccountSelectorItemViewModel)viewModel.SelectedAccount).Account);
            // A pick closes the popup.
            Assert.False(popup.IsShowing);

            view.FindViewById(Resource.Id.miriNex_CopyAccountSelectorView_AccountSelectorInfoButton).PerformClick();
            // The info dialog takes the selected account's broker as its title and the info string
            // as its body.
            Assert.Equal(("South", MobileStrings.CopyAccountSelector_Info), (CopyScreens.Dialogs.Shown.Last().Item1, CopyScreens.Dialogs.Shown.Last().Item2));
        }

        [Fact]
        public void ABrokerHeadingPickedInTheListLeavesTheAccount()
        {
            var (view, viewModel, combo, popup) = ShowSelector();

            // Row 3 is the South heading, which is not an account, so the selection stays on 1001.
            popup.ListView.GetChildAt(3).PerformClick();

            Assert.Equal("1001", Text(combo, Resource.Id.miriNex_ParentAccountItemView_LoginTextView));
            Assert.Equal("North", Text(view, Resource.Id.miriNex_CopyAccountSelectorView_BrokerNameTextView));
            Assert.Equal("1001", viewModel.SelectedAccount.Title);
        }

        [Fact]
        public void PickedInvestmentIsHandedOverAndTheDialogCloses()
        {
            // Two investments, one on each North account, each with its own copy-trading login.
            CopyScreens.Accounts.Investments = new[] { new CopyInvestment(Live, 5001), new CopyInvestment(Demo, 5002) };
            var picked = new List<CopyInvestment>();
            var navigation = new TestNavigation();
            // The last argument receives the picked investment; collecting it in a list lets the
            // test check it was called exactly once.
            var viewModel = new SelectInvestmentDialogFragmentViewModel(navigation, CopyScreens.Accounts, CopyScreens.Copy.Resolve<IMoneyFormatter>(),
                investment => { picked.Add(investment); return Task.CompletedTask; });
            var activity = CopyScreens.Resumed<FragmentActivity>();
            var dialog = new SelectInvestmentDialogFragment { DataContext = viewModel };
            dialog.Show(activity.SupportFragmentManager, null);
            var list = dialog.View.FindViewById<ViewGroup>(Resource.Id.brokersList);

            Assert.Equal(MobileStrings.SelectInvestment, Text(dialog.View, Resource.Id.title));
            // Row 1 is the second investment: its title names copy-trading login 5002, with the
            // parent login 1002 and Demo's balance in EUR below.
            Assert.Equal((string.Format(MobileStrings.SelectInvestment_CopyTradingAccount_0_, "5002"), "1002", Money(50m, "EUR")),
                (Text(list.GetChildAt(1), Resource.Id.titleTextView), Text(list.GetChildAt(1), Resource.Id.accountLoginTextView), Text(list.GetChildAt(1), Resource.Id.parentAccountDetailsTextView)));

            list.GetChildAt(1).PerformClick();

            // Exactly one investment is handed over, the one for login 5002.
            Assert.Equal(5002, Assert.Single(picked).CopyTradingAccountLogin);
            // Navigation is called once, with this dialog's view model, which is what closes the
            // dialog.
            Assert.Same(viewModel, Assert.Single(navigation.Calls));
        }

        [Fact]
        public void EquityChartPlacesItsLinesOnceItHasASize()
        {
            var chart = new EquityChartCanvasView(CopyScreens.Resumed<Android.App.Activity>(), null)
            {
                Equities = new[] { new Equity(1000, 1000, 990, 1010), new Equity(1100, 1050, 1080, 1130), new Equity(980, 1050, 950, 1000) }
            };
            var canvas = new Canvas();
            chart.Draw(canvas);
            // Before layout the view has no size, so drawing yields no paths.
            Assert.Empty(canvas.Paths);

            // The values run from 950 to 1130, so the chart shows 900 to 1200 over its 300 rows.
            chart.Layout(0, 0, 200, 300);
            // At 200 by 300 the three points sit at x 0, 100 and 200. With a range of 900 to 1200
            // over 300 rows, a value v lands at y = 1200 - v.
            chart.Draw(canvas);

            System.Drawing.PointF[] Points(params float[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new System.Drawing.PointF(xy[2 * i], xy[2 * i + 1])).ToArray();
            Assert.Equal(3, canvas.Paths.Count);
            // Path 0 is a closed band. It runs forward along each equity's fourth value (1010,
            // 1130, 1000 give y 190, 70, 200) and back along the third (950, 1080, 990 give y 250,
            // 120, 210).
            Assert.Equal(Points(0, 190, 100, 70, 200, 200, 200, 250, 100, 120, 0, 210), canvas.Paths[0].Path.Points);
            // Path 1 follows the first values 1000, 1100 and 980, giving y 200, 100 and 220.
            Assert.Equal(Points(0, 200, 100, 100, 200, 220), canvas.Paths[1].Path.Points);
            // Path 2 follows the second values 1000, 1050 and 1050, giving y 200, 150 and 150.
            Assert.Equal(Points(0, 200, 100, 150, 200, 150), canvas.Paths[2].Path.Points);
            // The line for the first values is drawn in a fixed ARGB colour.
            Assert.Equal(unchecked((int)0xFF00A3E0), canvas.Paths[1].Paint.Color.ToArgb());
        }

        [Fact]
        public void ActionMenuHeaderNamesAPausedFollowersStatusInTheNegativeColour()
        {
            var activity = CopyScreens.Resumed<Android.App.Activity>();
            // The follower is paused, and its timestamp is the current UTC time.
            var follower = new FollowerViewModel(new TestFollower(System.DateTime.UtcNow, FollowerStatus.Paused));
            // The header is inflated from the follower menu header layout into a new LinearLayout
            // and bound to the follower in one call.
            var header = ActionMenuHeaderHolder.CreateAndInitialize(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(activity)), follower, new LinearLayout(activity), Resource.Layout.follower_action_menu_header);
            var text = header.Content.FindViewById<TextView>(Resource.Id.follower_action_menu_header_textView);

            // A paused status shows its localized name in a fixed ARGB colour.
            Assert.Equal((MobileStrings.CopyingStatus_Paused, unchecked((int)0xFFF23D4F)), (text.Text, text.CurrentTextColor));
        }
    }
}
