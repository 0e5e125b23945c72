namespace Common.Domain.Copy.Accounts
{
    /// <summary>
    /// An investment: the copy-trading account opened from a parent account.
    /// </summary>
    public sealed record CopyInvestment(CopyParentAccount ParentAccount, long CopyTradingAccountLogin);
}
