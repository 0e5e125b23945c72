namespace Common.Domain.Copy.Accounts
{
    /// <summary>
    /// A trading account that money for copying comes from, at its broker.
    /// </summary>
    public sealed record CopyParentAccount(long TraderLogin, bool IsLive, string BrokerTitle, decimal Balance, string DepositCurrency, int MoneyDigits);
}
