/*
 * Binds a row holding an opacity slider with an icon on each side. The slider's progress and its
 * maximum follow the view model's Value and MaxValue. Both icons take their image from the chart
 * theme through the same converter, and the row background follows the sheet panel colour. On
 * Lollipop and later, the slider's track colours are also set.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Application.Themes;
using Core.Binding.Bindings;
using Core.Framework.Extension.System;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Android.Content.Res;
using Android.OS;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Converters;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingSliderOpacityItemView : BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>
    {
        public DrawingSettingSliderOpacityItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
        
        /// <summary>
        /// The slider and both images are looked up on every access instead of being stored.
        /// </summary>
        private SeekBar Slider => FindViewById<SeekBar>(Resource.Id.slider);

        private ImageView LeftImage => FindViewById<ImageView>(Resource.Id.left_image);
        
        private ImageView RightImage => FindViewById<ImageView>(Resource.Id.right_image);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>, SliderOpacityDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Passing MaxValue together with Value keeps the slider's range in step with the view
            // model. Both icons use the same theme expression and converter, so a theme change
            // updates them together.
            bindingSet.BindProgressBarValue(Slider, vm => vm.Value, vm => vm.MaxValue).BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground).BindImageTintFromResourceId(LeftImage, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance).BindImageTintFromResourceId(RightImage, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // ProgressTintList and ProgressBackgroundTintList need API 21, so older devices keep
            // the default track colours.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                bindingSet.BindOneWay(Slider, (v, value) =>
                {
                    // The filled part uses a fixed colour resource resolved from the slider's
                    // context. Only the unfilled background follows ToolsPanelTint, and both tints
                    // are reassigned whenever that tint changes.
                    v.ProgressTintList = ColorStateList.ValueOf(new Android.Graphics.Color(ContextCompat.GetColor(v.Context, Resource.Color.common_slider_control_background)));
                    v.ProgressBackgroundTintList = ColorStateList.ValueOf(value.ToAndroidColor());
                }, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint);
            }
        }
    }
}
