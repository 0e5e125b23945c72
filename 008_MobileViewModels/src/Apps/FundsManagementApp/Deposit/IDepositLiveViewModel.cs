namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// Tab that shows the broker's deposit page.
    /// </summary>
    public interface IDepositLiveViewModel : IFundsManagementLiveViewModel
    {
    }
}
