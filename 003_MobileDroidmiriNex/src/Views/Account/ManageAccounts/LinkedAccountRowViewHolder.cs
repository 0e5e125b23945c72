/*
 * Recycler row holder for one linked account. It binds the row's title text to the item view model
 * and exposes the row layout id statically, so the row can be inflated before any holder exists.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Menu;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// A linked trading account of the account switcher, by its login.
    /// </summary>
    public sealed class LinkedAccountRowViewHolder : BaseRecyclerViewHolder<LinkedAccountItemViewModel>
    {
        public LinkedAccountRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Static, so the template selector can map a row kind to this layout without an instance.
        /// </summary>
        public static int LayoutId => Resource.Layout.linked_account_row;

        /// <summary>
        /// Searched within this row's item view, so each recycled row finds its own text view.
        /// </summary>
        private TextView TitleTextView => ItemView.FindViewById<TextView>(Resource.Id.linked_account_title);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<LinkedAccountItemViewModel>, LinkedAccountItemViewModel> bindingSet)
        {
            // The title is the only binding this row makes.
            bindingSet.BindText(TitleTextView, vm => vm.Title);
        }
    }
}
