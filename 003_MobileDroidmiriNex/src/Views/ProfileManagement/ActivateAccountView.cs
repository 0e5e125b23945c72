using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// The account activation screen: the e-mail confirmation above the editable KYC section, each
    /// bound to its view model of the screen's.
    /// </summary>
    public class ActivateAccountView : BaseFragment<ActivateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.activate_account_view;

        private EmailConfirmationView EmailConfirmationView => FindViewById<EmailConfirmationView>(Resource.Id.emailConfirmationView);

        private ActivateAccountEditableSectionView EditableSectionView => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.editableSectionView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ActivateAccountViewModel>, ActivateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(EmailConfirmationView, vm => vm.EmailConfirmation)
                .BindDataContext(EditableSectionView, vm => vm.EditableSection);
        }
    }
}
