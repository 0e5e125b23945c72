/*
 * Binds the balance page and the bonuses page to one shared test account, then checks that their
 * text views show its figures with two decimals. It also checks that the gross profit's text
 * colour follows its sign, and that both pages redraw from the account's change event alone.
 */
using System;
using System.Globalization;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Main.BalanceLine;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Controls.BalanceLine;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class BalanceLineTests
    {
        /// <summary>
        /// The trading server's figures of the account.
        /// </summary>
        internal sealed class TestAccount : IBalanceInUsdSource, IBonusesSource
        {
            public decimal Balance { get; set; }
            public decimal Equity { get; set; }
            public decimal NetProfit { get; set; }
            public decimal GrossProfit { get; set; }
            public decimal TotalBonus { get; set; }
            public decimal ActiveBonus { get; set; }
            public decimal Converted { get; set; }
            public event Action Changed;
            /// <summary>
            /// Change applies the edit before raising Changed, so subscribers read the new values;
            /// several properties edited in one call give a single notification.
            /// </summary>
            public void Change(Action<TestAccount> change) { change(this); Changed?.Invoke(); }
        }

        [Fact]
        public void PagesShowTheAccountsFiguresAndFollowTheirChanges()
        {
            var activity = ScreenHost.Resumed<Android.App.Activity>();
            // GrossProfit starts negative so that the later change to 4 crosses zero and the
            // colour has to switch.
            var account = new TestAccount { Balance = 900m, Equity = 912.5m, NetProfit = 12.5m, GrossProfit = -3m, TotalBonus = 200m, ActiveBonus = 150m, Converted = 50m };
            var balance = new BalanceInUsdPageView(activity, null) { DataContext = new BalanceInUsdPageViewModel(account) };
            var bonuses = new BonusesPageView(activity, null) { DataContext = new BonusesPageViewModel(account) };
            string Text(Android.Views.View page, int id) => page.FindViewById<TextView>(id).Text;

            Assert.Equal("Balance" + Environment.NewLine + "(USD)", Text(balance, Resource.Id.balance_text));
            // Every value prints with two decimals whatever its scale: 912.5 becomes 912.50 and -3
            // keeps its sign as -3.00.
            Assert.Equal(("900.00", "912.50", "12.50", "-3.00"), (Text(balance, Resource.Id.balance_value), Text(balance, Resource.Id.equity_value),
                Text(balance, Resource.Id.net_profit_value_text), Text(balance, Resource.Id.gross_profit_value_text)));
            Assert.Equal(unchecked((int)0xFFE5404F), balance.FindViewById<TextView>(Resource.Id.gross_profit_value_text).CurrentTextColor);
            // The 25% is 50 out of the 200 total bonus set above.
            Assert.Equal(("200.00", "150.00", "50.00", "25%"), (Text(bonuses, Resource.Id.total_bonus_value), Text(bonuses, Resource.Id.active_bonus_value),
                Text(bonuses, Resource.Id.converted_value), Text(bonuses, Resource.Id.ratio_value)));

            // Both edits go through one Change call, so the pages get one notification and must
            // pick up both new values from it.
            account.Change(a => { a.GrossProfit = 4m; a.TotalBonus = 0m; });

            Assert.Equal(unchecked((int)0xFF22A45D), balance.FindViewById<TextView>(Resource.Id.gross_profit_value_text).CurrentTextColor);
            // With TotalBonus at zero the ratio reads 0% instead of failing on a division by zero.
            Assert.Equal("0%", Text(bonuses, Resource.Id.ratio_value));
        }
    }
}
