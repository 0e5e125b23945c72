/*
 * Shows a white, clickable panel over a strategy provider list item while the bound item is marked
 * deleted. The panel carries a localized notice and a button that removes the item from favorites.
 * The base view inflates the layout, then this class styles the panel, binds it to the item view
 * model and fills in its text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    [Register("mirinex.StrategyProviderListItemDeletedOverlay")]
    public class StrategyProviderListItemDeletedOverlay : BindableConstraintView<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// Code-created instances pass a null attribute set to the base.
        /// </summary>
        public StrategyProviderListItemDeletedOverlay(Context context) : base(context, null)
        {
        }

        public StrategyProviderListItemDeletedOverlay(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.StrategyProviderListItemDeletedOverlay;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            SetBackgroundColor(Resource.Color.white.ColorFromResourceId());
            // A clickable view consumes touches itself, so taps land on the overlay rather than
            // passing through it.
            Clickable = true;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderListItemDeletedOverlay, IStrategyProviderListItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The overlay is hidden unless the item is deleted. The button's click and enabled
            // state follow the favorite-toggle command, and it is shown only while the item is on
            // the favorites list.
            bindingSet
                .BindVisibility(this, vm => vm.MainDetailsViewModel.IsDeleted)
                .BindClickAndEnability(RemoveFromFavoritesButton, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindVisibility(RemoveFromFavoritesButton, vm => vm.IsOnFavoritesList);
        }

        protected override void Localize()
        {
            base.Localize();
            DeletedOverlayText.Text = MobileStrings.TheStrategyWasRemovedByProvider;
            RemoveFromFavoritesButton.Text = MobileStrings.RemoveFromList;
        }

        /// <summary>
        /// Each access looks the view up again, so these work only once the layout is inflated.
        /// </summary>
        TextView DeletedOverlayText => FindViewById<TextView>(Resource.Id.DescriptionTextView);
        Button RemoveFromFavoritesButton => FindViewById<Button>(Resource.Id.RemoveFromFavoritesButton);
    }
}
