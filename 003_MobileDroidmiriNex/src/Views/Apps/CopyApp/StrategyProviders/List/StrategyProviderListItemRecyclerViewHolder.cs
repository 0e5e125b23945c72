/*
 * Recycler row holder for a strategy. It binds the name, a favourite star that works as a toggle,
 * and an overlay that receives the whole item view model as its data context. The star's image
 * follows the favourite flag, so pressing it changes the icon only through the view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// A strategy as a row of the list: its name and favourite star, under the deleted overlay.
    /// </summary>
    public class StrategyProviderListItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        public StrategyProviderListItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The name comes from the nested details view model, so the binding follows that path
            // if the details object is replaced.
            bindingSet.BindText(NameTextView, vm => vm.MainDetailsViewModel.Name)
                .BindClickAndEnability(FavoriteImageView, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindDrawableId(FavoriteImageView, vm => vm.IsOnFavoritesList, isFavorite => isFavorite ? Resource.Drawable.ic_strategy_favorite : Resource.Drawable.ic_strategy_not_favorite)
                .BindDataContext(DeletedOverlay, vm => vm);
        }

        /// <summary>
        /// The lookups run each time they are read and rely on the row's view being inflated.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.strategyProviderNameTextView);

        private ImageView FavoriteImageView => FindViewById<ImageView>(Resource.Id.strategyProviderFavoriteImageView);

        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.strategyProviderDeletedOverlay);
    }
}
