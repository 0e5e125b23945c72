/*
 * Shows the account's balance, equity, net profit and gross profit in USD as four header/value
 * pairs. CreateBindings ties each value text view to a view-model property and colors the two
 * profit values by their sign. Localize fills the headers with localized labels, each followed by
 * a USD suffix on a second line. Every view is found by id on each property access, so the layout
 * given by LayoutId must contain all eight ids.
 */
namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    using Common.Domain.Application.Configuration;
    using Common.Domain.Trading.Positions;
    using Core.Binding.BindingContext;

    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Controls.BalanceLine;
    using System;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;

    [Register("mirinex.BalanceInUsdPageView")]
    public class BalanceInUsdPageView : BindableConstraintView<BalanceInUsdPageView, IBalanceInUsdPageViewModel>
    {
        public BalanceInUsdPageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override int LayoutId => Resource.Layout.layout_balance_in_user_page;

        /// <summary>
        /// Each profit value gets two bindings on the same text view. One sets the text, and the
        /// other passes the sign property through ProfitSignToColorConverter to pick a color
        /// resource, so the number and its color can change independently.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BalanceInUsdPageView, IBalanceInUsdPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindText(BalanceValue, vm => vm.Balance)
                .BindText(EquityValue, vm => vm.Equity)
                .BindText(NetProfitValueTextView, vm => vm.NetProfit)
                .BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfitSign, ProfitSignToColorConverter.Instance)
                .BindText(GrossProfitValueTextView, vm => vm.GrossProfit)
                .BindTextColorResourceId(GrossProfitValueTextView, vm => vm.GrossProfitSign, ProfitSignToColorConverter.Instance);
        }

        protected override void Localize()
        {
            // Each header is the label, a new line, then the literal currency in parentheses; a
            // label of Balance gives the two lines Balance and (USD).
            BalanceHeader.Text = $"{MobileStrings.Balance}{Environment.NewLine}({"USD"})";
            EquityHeader.Text = $"{MobileStrings.Equity}{Environment.NewLine}({"USD"})";
            NetProfitHeader.Text = $"{MobileStrings.BalanceLine_NetPL}{Environment.NewLine}({"USD"})";
            // The gross label comes from a broker-specific provider, not from MobileStrings like
            // the other three. The provider is resolved from the root resolver on every Localize
            // call.
            var brokerSpecificStringsProvider = Common.Domain.Application.RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>();
            GrossProfitHeader.Text = $"{brokerSpecificStringsProvider.BalanceLine_GrossPnL}{Environment.NewLine}({"USD"})";
        }

        private TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.net_profit_value_text);
        private TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.gross_profit_value_text);

        private TextView BalanceValue => FindViewById<TextView>(Resource.Id.balance_value);
        private TextView EquityValue => FindViewById<TextView>(Resource.Id.equity_value);

        private TextView BalanceHeader => FindViewById<TextView>(Resource.Id.balance_text);
        private TextView EquityHeader => FindViewById<TextView>(Resource.Id.equity_text);
        private TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.net_profit_text);
        private TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.gross_profit_text);
    }
}
