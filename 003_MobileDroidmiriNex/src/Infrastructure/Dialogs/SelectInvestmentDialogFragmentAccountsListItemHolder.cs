/*
 * Binds one row of the investment selection list to its account view model. The account title,
 * details and a copy trading caption are shown as text. The icon is chosen from the live flag, and
 * a tap anywhere on the row runs the item's ClickCommand.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class SelectInvestmentDialogFragmentAccountsListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>
    {
        public SelectInvestmentDialogFragmentAccountsListItemHolder(View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>, ISelectInvestmentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The icon maps IsLive true to ic_sr_live and false to ic_sr_demo, so every row shows
            // one of these two drawables.
            bindingSet.BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                      .BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive, isLive => isLive ? Resource.Drawable.ic_sr_live : Resource.Drawable.ic_sr_demo)
                      .BindText(ParentAccountDetailsTextView, vm => vm.AccountViewModel.Details)
                      .BindText(Title, vm => vm.CopyTradingAccountText)
                      .BindClickAndEnability(view, vm => vm.ClickCommand);
        }

        /// <summary>
        /// Each of these calls FindViewById on every access rather than storing the view.
        /// </summary>
        private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.accountLoginTextView);
        private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.accountIconImageView);
        private TextView ParentAccountDetailsTextView => FindViewById<TextView>(Resource.Id.parentAccountDetailsTextView);
        private TextView Title => FindViewById<TextView>(Resource.Id.titleTextView);
    }
}
