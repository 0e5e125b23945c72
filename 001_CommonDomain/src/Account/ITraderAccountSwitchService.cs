namespace Common.Domain.Account
{
    /// <summary>
    /// Moves the trading server's connection to another of the user's linked accounts.
    /// </summary>
    public interface ITraderAccountSwitchService
    {
        /// <summary>
        /// Starts logging in with the account; the connection's current account follows once it has.
        /// </summary>
        void SwitchTo(long traderLogin);
    }
}
