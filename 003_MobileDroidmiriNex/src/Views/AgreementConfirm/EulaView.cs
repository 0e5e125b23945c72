/*
 * Fragment that shows the agreement text bound from its view model, with an accept button that
 * runs the accept command and is enabled only when that command can run.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.AgreementConfirm
{
    /// <summary>
    /// The EULA over the screens, with its accept button.
    /// </summary>
    public class EulaView : BaseFragment<EulaViewModel>
    {
        protected override int LayoutId => Resource.Layout.eula_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<EulaViewModel>, EulaViewModel> bindingSet)
        {
            // The base bindings come first, and then the text and the accept button are bound.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TextView, vm => vm.Text)
                .BindClickAndEnability(AcceptButton, vm => vm.AcceptCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption is set once from localized strings and is not bound.
            AcceptButton.Text = MobileStrings.Eula_Accept;
        }

        /// <summary>
        /// Both lookups search the view tree on every read, so they only work after the layout is
        /// inflated.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.eula_text);
        private Button AcceptButton => FindViewById<Button>(Resource.Id.eula_accept_button);
    }
}
