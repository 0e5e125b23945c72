using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The balance line's page of the account's figures in USD, as display text.
    /// </summary>
    public interface IBalanceInUsdPageViewModel : IViewModel
    {
        string Balance { get; }

        string Equity { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }
    }
}
