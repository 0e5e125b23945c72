/*
 * Creates a live deposit view model from an amount that may be null.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositLiveViewModelFactory
    {
        IDepositLiveViewModel Create(decimal? amount);
    }
}
