/*
 * A bindable view that shows a title, a numeric field and a single-thumb slider for one
 * ISliderViewModel. The numeric control and the slider are both bound to the view model's Value,
 * so a change in either reaches the other through the view model. The slider alone also gets
 * MinValue and MaxValue. The title comes from the Text property during localisation, and the
 * numeric text is aligned once the layout is ready.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Controls.Slider;

// ReSharper disable once CheckNamespace
namespace Mobile.Droid.miriNex.Views.Controls
{
    [Android.Runtime.Register("mirinex.MaterialSlider")]
    public class MaterialSlider : BindableView<MaterialSlider, ISliderViewModel>
    {
        /// <summary>
        /// Cached gravity service, filled on first use by GravityService.
        /// </summary>
        private ILtrControlsGravityService _ltrControlsGravityService;

        [JetBrains.Annotations.UsedImplicitly]
        public MaterialSlider(Context context) : base(context, null)
        {
        }

        [JetBrains.Annotations.UsedImplicitly]
        public MaterialSlider(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.control_slider;

        /// <summary>
        /// Plain property that is copied into the title only when Localize runs. Setting it later
        /// does not refresh the title by itself.
        /// </summary>
        public string Text { get; set; }

        private ILtrControlsGravityService GravityService =>
            _ltrControlsGravityService ?? (_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>());

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Aligned to the service's end gravity. The null-conditional skips this when the
            // layout has no numeric control.
            NumericControl?.SetTextHorizontalGravity(GravityService.GravityEnd);
        }

        protected override void Localize()
        {
            base.Localize();
            TitleTextView.Text = Text;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MaterialSlider, ISliderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Value is bound on both controls, while the limits are bound only to the slider.
            bindingSet.BindProperty(NumericControl, v => v.Value, vm => vm.Value)
                .BindProperty(Slider, v => v.Value, vm => vm.Value)
                .BindProperty(Slider, v => v.MinValue, vm => vm.MinValue)
                .BindProperty(Slider, v => v.MaxValue, vm => vm.MaxValue);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private LazyNumericControl NumericControl => FindViewById<LazyNumericControl>(Resource.Id.numericControl);
        private SliderWithOneThumb Slider => FindViewById<SliderWithOneThumb>(Resource.Id.slider);
    }
}
