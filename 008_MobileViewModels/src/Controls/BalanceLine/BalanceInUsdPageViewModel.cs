/*
 * Exposes the figures of one source as formatted strings and sign values. Each property is
 * computed on every read, and nothing is cached. When the source reports a change, change
 * notifications are raised for all six properties.
 */
using System.Globalization;
using Common.Domain.Trading.Positions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Shows the account's figures with two decimals and the sign of each profit.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBalanceInUsdPageViewModel))]
    public sealed class BalanceInUsdPageViewModel : ViewModel, IBalanceInUsdPageViewModel
    {
        #region Construction

        public BalanceInUsdPageViewModel(IBalanceInUsdSource source)
        {
            _source = source;
            _source.Changed += OnSourceChanged;
        }

        #endregion

        #region Properties

        public string Balance => Format(_source.Balance);

        public string Equity => Format(_source.Equity);

        public string NetProfit => Format(_source.NetProfit);

        public ProfitSign NetProfitSign => ToSign(_source.NetProfit);

        public string GrossProfit => Format(_source.GrossProfit);

        public ProfitSign GrossProfitSign => ToSign(_source.GrossProfit);

        #endregion

        #region Methods

        private static string Format(decimal value)
        {
            // N2 gives group separators and two decimals in the current culture; example: 1234.5
            // under en-US gives 1,234.50.
            return value.ToString("N2", CultureInfo.CurrentCulture);
        }

        private static ProfitSign ToSign(decimal value)
        {
            // Only an exact zero gives Zero; example: 0.001 gives Positive, although Format shows
            // it as 0.00.
            return value > 0 ? ProfitSign.Positive : value < 0 ? ProfitSign.Negative : ProfitSign.Zero;
        }

        private void OnSourceChanged()
        {
            // All six are raised together because any source change can alter each of them and
            // none of them is stored.
            RaisePropertyChanged(nameof(Balance));
            RaisePropertyChanged(nameof(Equity));
            RaisePropertyChanged(nameof(NetProfit));
            RaisePropertyChanged(nameof(NetProfitSign));
            RaisePropertyChanged(nameof(GrossProfit));
            RaisePropertyChanged(nameof(GrossProfitSign));
        }

        #endregion

        #region Fields

        private readonly IBalanceInUsdSource _source;

        #endregion
    }
}
