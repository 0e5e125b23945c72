using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// Address of the broker's deposit page, with the user's and account's data as parameters.
    /// </summary>
    public interface IDepositsInitialUrlValueSource : IValueSourcePerDependency<string>
    {
    }
}
