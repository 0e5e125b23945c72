namespace Common.Domain.Account
{
    /// <summary>
    /// A trader's account, as far as exchangers are kept apart per account.
    /// </summary>
    public interface ITradingAccountInfo
    {
    }
}
