namespace Common.Domain.Account
{
    /// <summary>
    /// A trader's account, as far as exchangers are kept apart per account.
    /// </summary>
    public interface ITradingAccountInfo
    {
        /// <summary>
        /// True when the account trades every asset class in fake spread betting mode.
        /// </summary>
        bool IsFakeSpreadBetting { get; }
    }
}
