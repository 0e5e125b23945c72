/*
 * Marker contract that adds nothing to the mobile validator of an add-funds view model.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    public interface IAddFundsAmountValidator : IMobileValidator<IAddFundsViewModel>
    {
    }
}
