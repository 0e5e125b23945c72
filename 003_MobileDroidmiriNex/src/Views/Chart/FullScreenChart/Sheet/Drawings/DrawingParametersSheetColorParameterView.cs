/*
 * Shows one color choice in the drawing parameters sheet. On top of the shared click, icon,
 * divider and underline bindings, it tints the icon with the view model's color and marks the icon
 * selected while the choice is selected.
 */
using Android.Content;
using Android.Util;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    public sealed class DrawingParametersSheetColorParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel>
    {
        public DrawingParametersSheetColorParameterView(Context context)
            : base(context)
        {
        }

        public DrawingParametersSheetColorParameterView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel> bindingSet)
        {
            // Runs first so the shared bindings are in place before the color-specific ones are
            // added to the same set.
            base.CreateBindings(bindingSet);
            bindingSet
                .BindImageTintFromColor(ImageView, v => v.Color, PclColorToAndroidColorConverter.Instance)
                .BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
        }
    }
}
