/*
 * Binds a row with one numeric control for a pips parameter. The view model pushes the precision,
 * the bounds and the hint one way. The value is bound two-way, so edits flow back to the view
 * model. The row background and the control colours come from the chart colour configuration.
 */
using Android.Views;
using Core.Binding.Bindings;
using Core.Framework.Extension.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingPipsItemView : BaseRecyclerViewHolder<PipsParameterViewModel>
    {
        public DrawingSettingPipsItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        public bool DoNotMoveRegion { get; }

        /// <summary>
        /// Each access runs FindViewById again, because the result is not cached.
        /// </summary>
        private Controls.MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<Controls.MaterialIncrementableNumericControl>(Resource.Id.numeric_control);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<PipsParameterViewModel>, PipsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Only Value is written back. MaxDigitsAfterDot, MinValue, MaxValue and the hint,
            // which is taken from Name, are only pushed from the view model to the control. The
            // last two calls colour the row and the control from the shared chart colours.
            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.MaxDigitsAfterDot = value, vm => vm.MaxDigitsAfterDot)
                .BindProperty(MaterialIncrementableNumericControl, v => v.Value, vm => vm.Value, bindMode: BindingMode.TwoWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, bindMode: BindingMode.OneWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, bindMode: BindingMode.OneWay)
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name)
                .BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
                .BindMaterialIncrementableNumericControlColors(MaterialIncrementableNumericControl);
        }
    }
}
