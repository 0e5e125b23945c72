using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    /// <summary>
    /// The screen where a follower adds money to a copy.
    /// </summary>
    public interface IAddFundsViewModel : IViewModel
    {
        /// <summary>
        /// The amount entered; zero until something is entered.
        /// </summary>
        decimal Amount { get; }

        /// <summary>
        /// The funds of the account the money comes from, or null while they are not known.
        /// </summary>
        decimal? AvailableFunds { get; }

        /// <summary>
        /// The number of decimal places of the deposit currency, or null while it is not known.
        /// </summary>
        ICalculatedField<int> CurrencyDigitsViewModel { get; }
    }
}
