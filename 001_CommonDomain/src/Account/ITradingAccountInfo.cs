namespace Common.Domain.Account
{
    /// <summary>
    /// A trader's account on the trading server.
    /// </summary>
    public interface ITradingAccountInfo
    {
        /// <summary>
        /// True when the account trades every asset class in fake spread betting mode.
        /// </summary>
        bool IsFakeSpreadBetting { get; }

        /// <summary>
        /// The number the trader logs in with.
        /// </summary>
        long TraderLogin { get; }

        /// <summary>
        /// The broker's group the account belongs to.
        /// </summary>
        long GroupId { get; }
    }
}
