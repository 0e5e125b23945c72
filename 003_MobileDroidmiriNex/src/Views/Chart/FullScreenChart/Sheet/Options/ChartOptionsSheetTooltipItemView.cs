/*
 * Draws the tooltip row of the chart options sheet as a bindable constraint view that runs the
 * tutorial command when tapped. Its colour arrives through the bound ChartColorConfiguration
 * property, whose setter repaints the ring, both icons and the title in one half-transparent menu
 * label colour. Localize sets the title text from localized strings.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

/// <summary>
/// Register exposes the class to Java under this name, so layout XML can create it by that name.
/// </summary>
[Register("mirinex.ChartOptionsSheetTooltipItemView")]
public sealed class ChartOptionsSheetTooltipItemView : BindableConstraintView<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel>
{
	private IChartColorConfiguration _chartColorConfiguration;

	public ChartOptionsSheetTooltipItemView(Context context) : base(context, null)
	{
	}

	public ChartOptionsSheetTooltipItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.ChartOptionsSheetTooltipItemView;

	public override InflatePriority InflatePriority => InflatePriority.After;

	/// <summary>
	/// Only the binding in CreateBindings sets this property, which is why it is marked as used
	/// implicitly. Every assignment repaints, even when the value is the same.
	/// </summary>
	[UsedImplicitly]
	public IChartColorConfiguration ChartColorConfiguration
	{
		get => _chartColorConfiguration;
		set
		{
			_chartColorConfiguration = value;
			ApplyColors();
		}
	}

	protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartOptionsSheetTooltipItemView, IChartOptionsSheetTutorialViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		bindingSet
			.BindClickAndEnability(this, vm => vm.ShowTutorialCommand)
			.BindProperty(this, v => v.ChartColorConfiguration, vm => vm.MainThreadChartColorsViewModel.Configuration);
	}

	private void ApplyColors()
	{
		// A null configuration leaves the previous tints and text colour in place instead of
		// clearing them.
		if (ChartColorConfiguration is null)
			return;

		var color = ChartColorConfiguration.MenuLabelForeground_HalfTransparent.ToAndroidColor();
		// ColorStateList.ValueOf gives the same colour for every view state, so pressed or
		// disabled rows keep this tint.
		ImageViewCompat.SetImageTintList(Ring, ColorStateList.ValueOf(color));
		ImageViewCompat.SetImageTintList(Icon, ColorStateList.ValueOf(color));
		ImageViewCompat.SetImageTintList(Icon2, ColorStateList.ValueOf(color));
		Title.SetTextColor(color);
	}

	protected override void Localize()
	{
		base.Localize();
		Title.Text = MobileStrings.Tooltip;
	}

	private ImageView Ring => FindViewById<ImageView>(Resource.Id.ring);

	private ImageView Icon => FindViewById<ImageView>(Resource.Id.icon);

	private ImageView Icon2 => FindViewById<ImageView>(Resource.Id.icon2);

	private TextView Title => FindViewById<TextView>(Resource.Id.titleView);
}
