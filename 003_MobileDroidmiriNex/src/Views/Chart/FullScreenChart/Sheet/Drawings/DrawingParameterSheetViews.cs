/*
 * Three row views for a drawing's parameter sheet bind their child views to view-model interfaces
 * in CreateBindings. The text and text-size rows wire a tap command, selected state, theme-driven
 * text color, a group-start divider and an underline whose color merges selection with the chart
 * color configuration. The text-size row draws its number as underlined text. The toggle row gets
 * its image view from a shared base class and binds only the checked state and its tint.
 */
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	public sealed class DrawingParametersSheetTextParameterView : BindableView<DrawingParametersSheetTextParameterView, IDrawingParametersSheetTextParameterViewModel>
	{
		public DrawingParametersSheetTextParameterView (Context context, IAttributeSet? attributeSet = null) : base (context, attributeSet)
		{
		}

		/// <summary>
		/// Each access searches the inflated layout again, and the null-forgiving operator assumes
		/// the layout named by LayoutId contains this id.
		/// </summary>
		private TextView TitleView => FindViewById<TextView> (Resource.Id.TitleView)!;

		private View StartDividerView => FindViewById<View> (Resource.Id.StartDividerView)!;

		private View Underline => FindViewById<View> (Resource.Id.Underline)!;

		protected override int LayoutId => Resource.Layout.DrawingParametersSheetTextParameterView;

		protected override void CreateBindings (MvxFluentBindingDescriptionSet<DrawingParametersSheetTextParameterView, IDrawingParametersSheetTextParameterViewModel> bindingSet)
		{
			base.CreateBindings (bindingSet);

			// The underline color has two inputs, IsSelected and the color configuration, so
			// UnderlineColorCombiner merges them into one value, which is converted to an Android
			// color before it is applied.
			bindingSet
				.BindClick (this, vm => vm.TapCommand)
				.BindText (TitleView, vm => vm.Title)
				.BindVisibility (StartDividerView, vm => vm.IsGroupStarter)
				.BindOneWayCombining (Underline, (v, value) => v.SetBackgroundColor (value.ToAndroidColor ()), UnderlineColorCombiner.Instance, vm => vm.IsSelected, vm => vm.MainThreadChartColorsViewModel.Configuration)
				.BindBackgroundToPclColor (StartDividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

			// Setting Selected on the title lets a state-based color resource, picked from the
			// theme, react to selection.
			bindingSet
				.BindOneWay (TitleView, (v, value) => v.Selected = value, vm => vm.IsSelected)
				.BindTextColorResourceId (TitleView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
		}
	}

	public sealed class DrawingParametersSheetTextSizeParameterView : BindableView<DrawingParametersSheetTextSizeParameterView, IDrawingParametersSheetTextSizeParameterViewModel>
	{
		public DrawingParametersSheetTextSizeParameterView (Context context, IAttributeSet? attributeSet = null) : base (context, attributeSet)
		{
		}

		private TextView TextView => FindViewById<TextView> (Resource.Id.TextView)!;

		private View StartDividerView => FindViewById<View> (Resource.Id.StartDividerView)!;

		private View Underline => FindViewById<View> (Resource.Id.Underline)!;

		protected override int LayoutId => Resource.Layout.DrawingParametersSheetTextSizeParameterView;

		protected override void CreateBindings (MvxFluentBindingDescriptionSet<DrawingParametersSheetTextSizeParameterView, IDrawingParametersSheetTextSizeParameterViewModel> bindingSet)
		{
			base.CreateBindings (bindingSet);

			// Unlike the text row, the click is bound to the number text rather than the whole
			// row, and the shown value comes from the integer TextSize through SetText.
			bindingSet
				.BindOneWay (TextView, (v, value) => v.Selected = value, vm => vm.IsSelected)
				.BindTextColorResourceId (TextView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
				.BindClick (TextView, vm => vm.TapCommand)
				.BindOneWay (TextView, SetText, vm => vm.TextSize)
				.BindVisibility (StartDividerView, vm => vm.IsGroupStarter);
			bindingSet
				.BindOneWayCombining (Underline, (v, value) => v.SetBackgroundColor (value.ToAndroidColor ()), UnderlineColorCombiner.Instance, vm => vm.IsSelected, vm => vm.MainThreadChartColorsViewModel.Configuration)
				.BindBackgroundToPclColor (StartDividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
		}

		/// <summary>
		/// Shows the font size as underlined digits: for 14 the text is "14" and the UnderlineSpan
		/// covers positions 0 to 2, the full length. ExclusiveExclusive leaves characters inserted
		/// at either edge outside the span, and BufferType.Spannable keeps the span in the view's
		/// text.
		/// </summary>
		private static void SetText (TextView textView, int fontSize)
		{
			string? text = fontSize.ToString ();
			SpannableString? spannableString = new (text);
			spannableString.SetSpan (new UnderlineSpan (), 0, text.Length, SpanTypes.ExclusiveExclusive);
			textView.SetText (spannableString, TextView.BufferType.Spannable);
		}
	}

	public sealed class DrawingParametersSheetToggleParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel>
	{
		public DrawingParametersSheetToggleParameterView (Context context, IAttributeSet? attributeSet = null) : base (context, attributeSet)
		{
		}

		protected override void CreateBindings (MvxFluentBindingDescriptionSet<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel> bindingSet)
		{
			base.CreateBindings (bindingSet);

			// ImageView comes from the base class, and its Selected state follows ParameterChecked
			// so a state-based tint from the theme can react to it.
			bindingSet
				.BindOneWay (ImageView!, (v, value) => v.Selected = value, vm => vm.ParameterChecked)
				.BindImageTintFromResourceId (ImageView!, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
		}
	}
}
