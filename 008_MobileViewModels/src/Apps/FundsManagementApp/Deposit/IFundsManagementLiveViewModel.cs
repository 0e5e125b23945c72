using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// Tab that shows the funds management web page. Its address is read from
    /// FundsManagementUrlViewModel.
    /// </summary>
    public interface IFundsManagementLiveViewModel : ITabViewModel, IAnalyticIdProvider, ITitleProvider, IDisposable
    {
        /// <summary>
        /// The View Model provides URL for Funds management web page.
        /// </summary>
        IThreadSafeValueSourceViewModel<string> FundsManagementUrlViewModel { get; }
    }
}
