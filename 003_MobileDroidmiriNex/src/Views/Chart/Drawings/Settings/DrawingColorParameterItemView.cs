/*
 * A list row for one color setting of a drawing. It shows the parameter's name as the control's
 * label and keeps the control's color in sync with the view model in both directions. Tapping the
 * control runs the command that shows the color picker. The row background follows the chart's
 * sheet panel background color.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingColorParameterItemView : BaseRecyclerViewHolder<DrawingColorParameterViewModel>
    {
        public DrawingColorParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DrawingColorParameterViewModel>, DrawingColorParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindProperty(ColorSelectionControl, c => c.Text, vm => vm.Name, BindingMode.OneWay);
            // Two-way, so a color set on the control is written back to the view model's Color.
            bindingSet.BindProperty(ColorSelectionControl, c => c.Color, vm => vm.Color, BindingMode.TwoWay);
            bindingSet.BindClick(ColorSelectionControl, vm => vm.ShowColorPickerCommand);

            ColorSelectionControl.SetStyle(Resource.Style.ColorControl);
            // The whole row, not just the control, takes the sheet panel background from the chart
            // color configuration.
            bindingSet.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
        }

        /// <summary>
        /// Expression-bodied, so each use calls FindViewById again instead of keeping a cached
        /// reference.
        /// </summary>
        private Controls.ColorSelectionControl ColorSelectionControl => FindViewById<Controls.ColorSelectionControl>(Resource.Id.controlSelectColor);
    }
}
