/*
 * Renders one onboarding ribbon item: a title, an optional close button and an optional navigation
 * arrow over a background color. Tapping the whole item runs the item's command, while the close
 * button runs the hide command. The background comes from a Color property that the binding writes
 * after combining the view model's CustomColor and Color values.
 */
namespace Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems
{
    using Core.Binding.BindingContext;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;
    using Android.Content;
    using Android.Widget;
    using Android.Util;
    using Android.Graphics;
    using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon.FluidOnBoardingItems;

    public class FluidOnBoardingView : BindableView<FluidOnBoardingView, IFluidOnBoardingItemViewModel>
    {
        private Color _color;

        public FluidOnBoardingView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Lets the view be created from code, where no XML attribute set exists.
        /// </summary>
        public FluidOnBoardingView(Context context) : base(context, null) { }

        protected override int LayoutId => Resource.Layout.layout_fluid_on_boarding_item;

        [UsedImplicitly]
        public Color Color
        {
            get => _color;
            // The setter is the only place the background changes, so writing Color through the
            // binding repaints the item immediately.
            set
            {
                _color = value;
                SetBackgroundColor(value);
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FluidOnBoardingView, IFluidOnBoardingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The target property is named with nameof(Color), so a rename keeps the binding in
            // step. FluidOnBoardingColorCombiner turns CustomColor and Color into the single value
            // assigned to it.
            bindingSet
                .BindClickAndEnability(this, vm => vm.TryToExecuteOnBoardingCommand)
                .BindClickAndEnability(CloseButton, vm => vm.HideOnBoardingCommand)
                .BindVisibility(CloseButton, vm => vm.IsCloseButtonVisible)
                .BindVisibility(NavigationArrowImageView, vm => vm.IsNavigationArrowVisible)
                .BindText(TextView, vm => vm.Title)
                .BindManyProperties(
                    this,
                    nameof(Color),
                    FluidOnBoardingColorCombiner.Instance,
                    vm => vm.CustomColor,
                    vm => vm.Color
                );
        }

        private ImageButton CloseButton => FindViewById<ImageButton>(Resource.Id.close_button);
        private TextView TextView => FindViewById<TextView>(Resource.Id.navigation_text);
        private ImageView NavigationArrowImageView => FindViewById<ImageView>(Resource.Id.navigation_arrow_image);
    }
}
