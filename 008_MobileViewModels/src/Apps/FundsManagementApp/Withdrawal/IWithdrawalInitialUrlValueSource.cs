using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Address of the broker's withdrawal page, with the user's and account's data as parameters.
    /// </summary>
    public interface IWithdrawalInitialUrlValueSource : IValueSourcePerDependency<string>
    {
    }
}
