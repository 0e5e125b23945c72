/*
 * Builds the drawing-details sheet, a bound constraint view. It shows the drawing's parameters in
 * a horizontal strip and the contained parameters of the selected one in a list. It also has a
 * text editor for text drawings and an Advanced entry. OnLayoutReady installs the factory that
 * turns each parameter view model into its view, and CreateBindings wires colors, visibility,
 * items and commands to the view model. The selected parameter switches the sheet between the
 * contained-parameter list and the Advanced entry. The editor's length limit flows from the view
 * model through MaxTextLength into an input filter.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Airbnb.Lottie;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	[Register("mirinex.FullScreenChartDrawingDetailsSheetView")]
	public sealed class FullScreenChartDrawingDetailsSheetView : BindableConstraintView<FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel>
	{
		public FullScreenChartDrawingDetailsSheetView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
		{
		}

		public override InflatePriority InflatePriority => InflatePriority.Tertiary;


		protected override int LayoutId => Resource.Layout.layout_drawing_details_sheet;

		/// <summary>
		/// Holds the length limit of the text editor; it is bound from the text parameter's
		/// MaxLength, so a change in the model reaches the editor through this setter.
		/// </summary>
		public int MaxTextLength
		{
			get { return _maxTextLength; }
			set
			{
				_maxTextLength = value;
				// SetFilters replaces every filter on the edit text with this one length filter,
				// so a value of 50 lets at most 50 characters be typed; if TextEdit is not found,
				// only the field is updated.
				TextEdit?.EditText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(value) });
			}
		}

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			
			// HorizontalItemsControl is found in the inflated layout, so the factory can only be
			// attached once the layout is ready.
			HorizontalItemsControl.SetViewFactory(ViewFactory);
		}

		private static View ViewFactory(object viewModel, Context context)
		{
			// The switch takes the first case that matches, so a view model that implements one of
			// the three specific interfaces and also the general one gets the specific view;
			// moving the general case up would hide the cases below it for such models.
			switch (viewModel)
			{
				case IDrawingParametersSheetColorParameterViewModel colorParameterViewModel:
					return new DrawingParametersSheetColorParameterView(context) {DataContext = colorParameterViewModel};

				case IDrawingParametersSheetToggleParameterViewModel toggleParameterViewModel: 
					return new DrawingParametersSheetToggleParameterView(context) {DataContext = toggleParameterViewModel};

				case IDrawingParametersSheetTextSizeParameterViewModel textSizeParameterViewModel:
					return new DrawingParametersSheetTextSizeParameterView(context) {DataContext = textSizeParameterViewModel};

				case IDrawingParametersSheetParameterViewModel parameterViewModel:
					return new DrawingParametersSheetParameterView(context) {DataContext = parameterViewModel};

				default:
					// A view model that matches none of the four interfaces stops the build with
					// an exception instead of leaving an empty slot.
					throw new InvalidOperationException();
			}
		}

		#region Overrides of BindableView<FullScreenChartDrawingDetailsSheetView,IDrawingDetailsSheetViewModel>

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindBackgroundToPclColor(
					this,
					vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

			SelectedParameterDecoratedRecyclerView
				.SetItemTemplateSelector(new DrawingItemTemplateSelector());

			// The editor is gone while TextDrawingTextEditParameter is null, so the rest of this
			// chain only shows for text drawings; text is written to Value, validation messages
			// come from the "Value" entry of Errors, and MaxLength goes through the MaxTextLength
			// setter.
			bindingSet
				.BindVisibility(
					TextEdit,
					vm => vm.TextDrawingTextEditParameter,
					NullToGoneNotNullToVisibleConverter.Instance)
				.BindOneWay(
					TextEdit,
					(view, value) => view.EditText.SetTextColor(value.ToAndroidColor()),
					vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
				.BindTextWithValidationInSpecificViewModel(
					TextEdit,
					vm => vm.TextDrawingTextEditParameter.Value,
					vm => vm.TextDrawingTextEditParameter.Errors["Value"])
				.BindProperty(this, v => v.MaxTextLength, vm => vm.TextDrawingTextEditParameter.MaxLength);

			// SelectedParameter drives two views in opposite directions: with a selection the
			// contained list shows and the Advanced area hides, and with none the list hides and
			// Advanced, which runs EditDrawingCommand, appears.
			bindingSet
				.BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
				.BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
				.BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter,
					parameter => parameter != null)
				.BindVisibility(AdvancedClickableArea, vm => vm.SelectedParameter, parameter => parameter == null)
				.BindClick(AdvancedClickableArea, vm => vm.EditDrawingCommand);


			bindingSet
				.BindBackgroundToPclColor(
					Separator,
					vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
				.BindOneWay(
					AdvancedClickableArea,
					(v, value) => v.TextColor = value.ToAndroidColor(),
					vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)
				.BindOneWay(
					AdvancedClickableArea,
					(v, value) => v.ImageTintColor = value.ToAndroidColor(),
					vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint);
		}

		protected override void Localize()
		{
			base.Localize();

			// The Advanced label is set in code from the localized strings, so it follows the app
			// language and not the layout text.
			AdvancedClickableArea.Text = MobileStrings.Advanced;
		}

		#endregion

		#region Non Public Members

		/// <summary>
		/// Each of these properties calls FindViewById on every access instead of caching the view,
		/// so each returns a view only after the layout is inflated.
		/// </summary>
		private DecoratedEditText TextEdit => FindViewById<DecoratedEditText>(Resource.Id.mirinex_text_edit);
		private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.drawing_settings_parameters);
		private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.all_parameters_list);
		private ClickableArea AdvancedClickableArea => FindViewById<ClickableArea>(Resource.Id.drawing_settings_advanced_ca);
		private View Separator => FindViewById<View>(Resource.Id.drawing_details_separator);
		
		private int _maxTextLength;

		#endregion
	}
}
