/*
 * Shows a tab of strategy providers as either a list or a card grid, with a filter box, a small
 * progress bar and a message for when nothing matches. Both recycler views share one items source
 * and footer; the view model's card-mode flag decides which one is shown. OnLayoutCreated attaches
 * a keyboard behaviour and filter-box handlers, and OnLayoutDestroy removes them. The behaviour
 * shifts the message above the on-screen keyboard, but only while this tab's view model is the
 * current tab.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.TestInstrumentation;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
	public class FilteredStrategyProvidersTabView
		: TabFragment<IFilteredStrategyProvidersTabViewModel>
	{
		/// <summary>
		/// Resolved from the container on first access, then shared by every instance of the tab.
		/// </summary>
		private static ITopViewModelService _topViewModelService;

		protected override int LayoutId => 2131427510;

		private static ITopViewModelService TopViewModelService =>
			_topViewModelService ?? (_topViewModelService = Resolver.Instance.Resolve<ITopViewModelService>());

		/// <summary>
		/// Sets the starting visibility before bindings exist, so the wrong view never flashes. The
		/// list takes the inverted state and the cards the direct state of the same flag, matching
		/// the bindings below.
		/// </summary>
		public override BindMode Prebind(IFilteredStrategyProvidersTabViewModel viewModel)
		{
			StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
			StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();
			return base.Prebind(viewModel);
		}

		/// <summary>
		/// Disposing this handle unsubscribes the behaviour from keyboard events.
		/// </summary>
		private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			
			// The lambda reads DataContext on each call, so the behaviour compares the current
			// view-model type, which is null until a DataContext is set.
			_fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(
				() => DataContext?.GetType(), NoStrategiesFoundTextView);

			FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;
			FilterTextView.TextChanged += OnFilterTextChanged;
		}

		private void OnFilterTextChanged(object sender, EventArgs e)
		{
			UpdateNoStrategiesFoundText();
		}

		/// <summary>
		/// Undoes every subscription made in OnLayoutCreated; the null check covers a behaviour
		/// that was never attached.
		/// </summary>
		protected override void OnLayoutDestroy()
		{
			FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
			FilterTextView.TextChanged -= OnFilterTextChanged;
			
			_fixNoItemsTextViewOnKeyboardShownBehaviour?.Dispose();

			base.OnLayoutDestroy();
		}

		/// <summary>
		/// Runs on localization so the message follows the current language as well as the filter
		/// text.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			UpdateNoStrategiesFoundText();
		}

		/// <summary>
		/// A null or empty filter picks the PleaseAdjust string; any other text picks the plain
		/// NoStrategiesFound string.
		/// </summary>
		private void UpdateNoStrategiesFoundText()
		{
			NoStrategiesFoundTextView.Text = FilterTextView.Text.IsNullOrEmpty()
				? MobileStrings.StrategyProvidersTabView_NoStrategiesFoundPleaseAdjust
				: MobileStrings.StrategyProvidersTabView_NoStrategiesFound;
		}

		/// <summary>
		/// Ignores changes unless the current tab's view model is of this tab's interface. Visible
		/// focuses the box and shows the keyboard; Invisible or Gone hides it.
		/// </summary>
		private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
		{
			if (!(TopViewModelService.UIThreadCurrentTabViewModel is IFilteredStrategyProvidersTabViewModel))
			{
				return;
			}

			if (visibility == ViewStates.Visible)
			{
				FilterTextView?.SetFocusAndShowKeyboard();
			}
			else
			{
				FilterTextView?.HideKeyboard();
			}
		}

		/// <summary>
		/// Both recycler views get the same footer holder and differ only in their item holder, so
		/// their bindings mirror each other.
		/// </summary>
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFilteredStrategyProvidersTabViewModel>, IFilteredStrategyProvidersTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			StrategyProvidersListView.SetViewHolderCreator(
				(itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context)).
				SetFooterViewHolderCreator(
					(itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

			StrategyProvidersCardsView.SetViewHolderCreator(
				(itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context)).
				SetFooterViewHolderCreator(
					(itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

			// The list uses inverted visibility and the cards direct visibility of
			// IsViewModeUseCard. Each one wires ShowMoreCommand through BindScrolledToBottom.
			bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
				.BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders)
				.BindFooterContext(StrategyProvidersListView, vm => vm.FooterViewModel)
				.BindProperty(StrategyProvidersListView,
					v => v.IsFooterVisible,
					vm => vm.IsFooterVisible,
					BindingMode.Default)
				.BindScrolledToBottom(StrategyProvidersListView, vm => vm.ShowMoreCommand);

			bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
				.BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders)
				.BindFooterContext(StrategyProvidersCardsView, vm => vm.FooterViewModel)
				.BindProperty(StrategyProvidersCardsView,
					v => v.IsFooterVisible,
					vm => vm.IsFooterVisible,
					BindingMode.Default)
				.BindScrolledToBottom(StrategyProvidersCardsView, vm => vm.ShowMoreCommand);

			bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);

			// A two-way binding, so typing writes SearchText and view-model changes refill the
			// box. TextChanged separately refreshes the message.
			bindingSet.BindProperty(FilterTextView,
					v => v.Text, vm => vm.SearchViewModel.SearchText,
					BindingMode.TwoWay)
				.BindClickAndEnability(CancelSearchImage, vm => vm.SearchViewModel.HideFilterCommand)
				.BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible);

			bindingSet.BindVisibility(SmallProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
		}

		/// <summary>
		/// Each property calls FindViewById on every access and caches nothing.
		/// </summary>
		private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(2131233666);
		private DecoratedRecyclerView StrategyProvidersListView => FindViewById<DecoratedRecyclerView>(2131233669);
		private DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<DecoratedRecyclerView>(2131233668);
		private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(2131233288);
		private LinearLayout SearchPanelView => FindViewById<LinearLayout>(2131233289);
		private ImageView CancelSearchImage => FindViewById<ImageView>(2131233287);
		private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(2131233667);
	}
	
	/// <summary>
	/// Subscribes to keyboard events in its constructor and keeps them until Dispose, so the owner
	/// must dispose it.
	/// </summary>
	public class FixNoItemsTextViewOnKeyboardShownBehaviour : MemoryTrackingObject, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(FixNoItemsTextViewOnKeyboardShownBehaviour).Name);

		private readonly Func<Type> _getDataContextType;
		private readonly IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;
		private readonly AppCompatTextView _noItemsTextView;
		private readonly ITopViewModelService _topViewModelService;

		public FixNoItemsTextViewOnKeyboardShownBehaviour(
			Func<Type> getDataContextType,
			AppCompatTextView noItemsTextView,
			IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource,
			ITopViewModelService topViewModelService)
		{
			_keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
			_topViewModelService = topViewModelService;

			_getDataContextType = getDataContextType;
			_noItemsTextView = noItemsTextView;

			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillBeShown;
			_keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHide;
		}

		/// <summary>
		/// Compares exact runtime types, so any tab whose view model has the same type counts as
		/// visible. If both sides are null, the result is true.
		/// </summary>
		private bool IsAttachedTabVisibleToUser => _getDataContextType.Invoke() ==
		                                           _topViewModelService.UIThreadCurrentTabViewModel?.GetType();

		private void OnKeyboardWillHide()
		{
			if (IsAttachedTabVisibleToUser)
			{
				RefreshNoItemsTextBottomMargin(bottomMargin: 0);
			}
		}

		private void OnKeyboardWillBeShown(float keyboardHeight)
		{
			if (IsAttachedTabVisibleToUser)
			{
				RefreshNoItemsTextBottomMargin(keyboardHeight);
			}
		}

		/// <summary>
		/// The margin is a fixed dimension plus bottomMargin, truncated to int. For example, 16
		/// plus a 600.5 keyboard gives 616. The checked cast throws OverflowException beyond the
		/// int range. Any parent that does not use FrameLayout parameters only logs an error.
		/// </summary>
		private void RefreshNoItemsTextBottomMargin(float bottomMargin)
		{
			if (_noItemsTextView.LayoutParameters is FrameLayout.LayoutParams frameLayoutParams)
			{
				frameLayoutParams.BottomMargin =
					checked((int) (ApplicationContext.Instance.Resources.GetDimension(2131099690) +
					       bottomMargin));
			}
			else
			{
				_logger.Error("Expected proper parent layout cast. Was not LinearLayout or FrameLayout");
			}
		}

		/// <summary>
		/// The resolved factory supplies the keyboard event source and the top view-model service,
		/// and the returned object starts listening at once.
		/// </summary>
		public static IDisposable Attach(Func<Type> getDataContextType, AppCompatTextView noItemsTextView)
		{
			return Resolver.Instance
				.Resolve<IFactory<Func<Type>, AppCompatTextView, FixNoItemsTextViewOnKeyboardShownBehaviour>>()
				.Create(getDataContextType, noItemsTextView);
		}

		/// <summary>
		/// Only unsubscribes; a second call removes nothing further.
		/// </summary>
		public void Dispose()
		{
			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillBeShown;
			_keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHide;
		}
	}
}
