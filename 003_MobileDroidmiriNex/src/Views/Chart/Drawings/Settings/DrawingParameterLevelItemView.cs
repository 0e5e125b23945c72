/*
 * Binds one level row in a drawing's settings list. A check box toggles whether the level is
 * shown, and a numeric control edits its percentage; both are bound two-way to the row's view
 * model. The row background, the numeric control colours and, on Lollipop and later, the check box
 * tint all follow the chart colour configuration. The control's lower bound is set to zero each
 * time the row is attached.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Framework.Extension.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;
using Android.Content.Res;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingParameterLevelItemView : BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>
    {
        public DrawingParameterLevelItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// This is looked up through FindViewById on every access rather than cached, and the same
        /// holds for NumericControl.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkbox);

        private Controls.MaterialIncrementableNumericControl NumericControl => FindViewById<Controls.MaterialIncrementableNumericControl>(Resource.Id.numeric_control);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>, FibonacciLevelDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Percentage goes through PercentConverter in both directions, so the control shows
            // the converted value, not the raw view-model number.
            bindingSet.BindChecked(CheckBox, vm => vm.IsDisplayed, BindingMode.TwoWay).BindProperty(NumericControl, v => v.Value, vm => vm.Percentage, PercentConverter.Instance, bindMode: BindingMode.TwoWay).BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground).BindMaterialIncrementableNumericControlColors(NumericControl);

            // ButtonTintList exists only from API 21, so older devices keep the default check box
            // colours.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // The combiner merges the active hint colour and the half-transparent label colour
                // into the single value assigned to the button tint.
                bindingSet.BindOneWayCombining(CheckBox, (v, value) =>
                {
                    v.ButtonTintList = value;
                }, Converters.ChartCheckBoxButtonColorStateListCombiner.Instance, vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);
            }
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Kept outside the bindings and set on every attach, so a recycled row gets the zero
            // minimum again.
            NumericControl.MinValue = 0;
        }
    }
}
