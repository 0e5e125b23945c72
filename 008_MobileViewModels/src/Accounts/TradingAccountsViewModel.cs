using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The page listing the user's trading accounts; navigation opens it by this type.
    /// </summary>
    public class TradingAccountsViewModel : ViewModel
    {
    }
}
