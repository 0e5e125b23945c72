using System;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The current trading account's money figures in USD, as the trading server reports them.
    /// </summary>
    public interface IBalanceInUsdSource
    {
        decimal Balance { get; }

        decimal Equity { get; }

        decimal NetProfit { get; }

        decimal GrossProfit { get; }

        /// <summary>
        /// Raised after any of the figures changed.
        /// </summary>
        event Action Changed;
    }
}
