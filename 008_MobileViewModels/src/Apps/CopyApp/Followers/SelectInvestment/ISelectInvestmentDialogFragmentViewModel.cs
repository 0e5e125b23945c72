using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// The dialog picking one of the user's investments.
    /// </summary>
    public interface ISelectInvestmentDialogFragmentViewModel : IDialogViewModel, INavigatableViewModel
    {
        IReadOnlyList<ISelectInvestmentAccountViewModel> Brokers { get; }

        IMobileCommand CancelCommand { get; }
    }
}
