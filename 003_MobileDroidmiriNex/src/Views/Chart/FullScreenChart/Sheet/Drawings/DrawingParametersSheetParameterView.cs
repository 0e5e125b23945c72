/*
 * Shows a non-color drawing parameter in the sheet. To the shared bindings it adds a selected
 * state on the icon and an icon tint taken from the current theme through a theme-to-resource
 * converter, so the tint follows theme changes.
 */
using Android.Content;
using Android.Util;

using Common.Domain.Application.Themes;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    public sealed class DrawingParametersSheetParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel>
    {
        public DrawingParametersSheetParameterView(Context context, IAttributeSet? attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Unlike the color variant, the tint here depends only on the theme and not on the
            // parameter itself.
            bindingSet
                .BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected)
                .BindImageTintFromResourceId(ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
    }
}
