/*
 * Footer row holder for the strategies list. Its context is a loading-status view model, and a
 * small progress bar is shown or hidden as IsLoading changes, so the footer takes up the bottom
 * row whether or not a load is running.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// The strategies list's footer: a progress bar while the next page loads.
    /// </summary>
    public class StrategyProvidersTabFooterRecyclerViewHolder : BaseRecyclerViewHolder<ILoadingStatusViewModel>
    {
        public StrategyProvidersTabFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILoadingStatusViewModel>, ILoadingStatusViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The boolean flag is passed straight to visibility with no converter given, so the
            // extension's default mapping from bool to visibility applies.
            bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        /// <summary>
        /// Looked up by id within this footer row's view.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.strategyProvidersFooterProgressBar);
    }
}
