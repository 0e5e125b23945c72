/*
 * Shows the favourite strategy providers as either a list or a card grid, choosing between two
 * recycler views by the view model's IsViewModeUseCard flag. Prebind sets the starting visibility,
 * then CreateBindings attaches item holders, binds both views to the same collection and wires the
 * search panel, empty-state text and progress bar. OnLayoutCreated attaches behaviours and
 * subscribes to the filter field's parent visibility; OnLayoutDestroy undoes each of these. The
 * keyboard is moved only while the top view model service reports a favourites tab as current.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding;
using Core.Binding.Bindings;
using Core.Framework.Extension;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Behaviors;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProvidersTabView : TabFragment<IFavoriteStrategyProvidersTabViewModel>
    {
        /// <summary>
        /// Static, so one cached service is shared by every instance of this tab; it is filled by
        /// TopViewModelService on first use.
        /// </summary>
        private static ITopViewModelService _topViewModelService;
        /// <summary>
        /// Behaviour handles created in OnLayoutCreated and disposed in OnLayoutDestroy; they stay
        /// null until the layout exists, hence the null-conditional disposal.
        /// </summary>
        private IDisposable _cardViewResetPositionOnItemsChangedBehavior;
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;
        private IDisposable _listViewResetPositionOnItemsChangedBehavior;

        protected override int LayoutId => 2131427509;

        /// <summary>
        /// Resolves the service through the application resolver only while the cache is null, then
        /// returns the stored instance.
        /// </summary>
        private static ITopViewModelService TopViewModelService => _topViewModelService ?? (_topViewModelService = Core.Framework.Extension.Application.Resolver.Instance.Resolve<ITopViewModelService>());

        public override BindMode Prebind(IFavoriteStrategyProvidersTabViewModel viewModel)
        {
            // Sets both views from the current flag before any binding exists, so one view shows
            // from the start: with the flag true the list gets the inverted state and the cards
            // view the plain one.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Paired with the unsubscribe in OnLayoutDestroy, so a recreated layout does not stack
            // handlers.
            FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;
            _listViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersListView);
            _cardViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersCardsView);
            // A lambda is passed instead of a type so the data context's type is read when the
            // behaviour needs it, yielding null while DataContext is null.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);
        }

        protected override void OnLayoutDestroy()
        {
            // Handlers and behaviours are released before the base teardown runs.
            FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
            _listViewResetPositionOnItemsChangedBehavior?.Dispose();
            _cardViewResetPositionOnItemsChangedBehavior?.Dispose();
            _fixNoItemsTextViewOnKeyboardShownBehaviour?.Dispose();

            base.OnLayoutDestroy();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            NoStrategiesFoundTextView.Text = MobileStrings.TapOnTheStarIconToAddStrategyToFavorites;
        }

        private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
        {
            // The event can fire while another tab is on top; only react when the current tab view
            // model is of this favourites interface type, checked by type rather than by instance.
            if (!(TopViewModelService.UIThreadCurrentTabViewModel is IFavoriteStrategyProvidersTabViewModel))
                return;

            // Visible focuses the field and opens the keyboard; every other state hides it.
            if (visibility == ViewStates.Visible)
                FilterTextView?.SetFocusAndShowKeyboard();
            else
                FilterTextView?.HideKeyboard();
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IFavoriteStrategyProvidersTabViewModel>, IFavoriteStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both views share the footer holder type but use different item holders; the creators
            // are set before the items sources are bound below.
            StrategyProvidersListView.SetViewHolderCreator((itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context)).SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));
            StrategyProvidersCardsView.SetViewHolderCreator((itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context)).SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            // Both views bind to the same StrategyProviders collection and to the flag in opposite
            // senses, so toggling the flag swaps which one shows without rebinding items.
            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard).BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);
            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard).BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);

            bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);

            // Two-way, so typing updates SearchText and view model changes refill the field; the
            // cancel image's clicks and enabled state follow HideFilterCommand.
            bindingSet.BindProperty(FilterTextView, v => v.Text, vm => vm.SearchViewModel.SearchText, BindingMode.TwoWay).BindClickAndEnability(CancelSearchImage, vm => vm.SearchViewModel.HideFilterCommand)
                .BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible);

            bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsLoading);
        }

        /// <summary>
        /// Each view property calls FindViewById on every access; nothing is cached here.
        /// </summary>
        private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(2131232371);
        private DecoratedRecyclerView StrategyProvidersListView => FindViewById<DecoratedRecyclerView>(2131232374);
        private DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<DecoratedRecyclerView>(2131232373);
        private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(2131233288);
        private LinearLayout SearchPanelView => FindViewById<LinearLayout>(2131233289);
        private ImageView CancelSearchImage => FindViewById<ImageView>(2131233287);
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(2131232372);
    }
}
