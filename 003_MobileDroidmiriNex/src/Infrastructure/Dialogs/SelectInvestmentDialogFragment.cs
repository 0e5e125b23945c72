/*
 * Shows a dialog listing brokers for choosing an investment, and the user can cancel it. Rows are
 * built by SelectInvestmentDialogFragmentAccountsListItemHolder and filled from the view model's
 * Brokers collection. The Cancel button and a touch outside the dialog both run the same
 * CancelCommand.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using LocalizedStrings = Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public sealed class SelectInvestmentDialogFragment : BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.select_investment_dialog;
        
        /// <summary>
        /// Lets an outside touch dismiss the dialog, and the TouchedOutside binding below sends
        /// that same gesture to CancelCommand.
        /// </summary>
        protected override bool IsTouchOutsideCancelable => true;

        private DecoratedRecyclerView BrokersList => FindViewById<DecoratedRecyclerView>(Resource.Id.brokersList);
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.cancelButton);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>, ISelectInvestmentDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Set before the items binding, so rows created for Brokers use this holder, which
            // expects ISelectInvestmentAccountViewModel items.
            BrokersList.SetViewHolderCreator((itemView, context) => new SelectInvestmentDialogFragmentAccountsListItemHolder(itemView, context));

            bindingSet.BindItemsSource(BrokersList, vm => vm.Brokers);
            bindingSet.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
            bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Title and button text come from localized strings once, not from bindings.
            Title.Text = LocalizedStrings.MobileStrings.SelectInvestment;
            CancelButton.Text = LocalizedStrings.MobileStrings.Cancel;
        }
    }
}
