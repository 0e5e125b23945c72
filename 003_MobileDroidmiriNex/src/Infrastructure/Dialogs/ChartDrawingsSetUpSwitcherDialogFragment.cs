/*
 * Shows a chart dialog with two selectable rings, one for a drawing shape and one for a default
 * shape, plus an OK button. The view model drives it through bindings. Its color configuration and
 * selection flag land in two properties whose setters both repaint through ApplyColors. Taps on
 * the two rings and on OK go to view model commands. Repainting is skipped until a color
 * configuration exists, so the order in which the two bound values first arrive does not matter.
 */
using Mobile.Droid.miriNex.Views;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using JetBrains.Annotations;
using Android.OS;
using AndroidX.Core.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public sealed class ChartDrawingsSetUpSwitcherDialogFragment : BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>
    {
        /// <summary>
        /// Null until the first binding update, and ApplyColors does nothing while it is null.
        /// </summary>
        private IChartColorConfiguration _colorConfiguration;
        private bool _isDrawingShapeSelected;

        /// <summary>
        /// Set by the one-way binding, and every assignment repaints all views, even if the same
        /// configuration is assigned again.
        /// </summary>
        [UsedImplicitly]
        public IChartColorConfiguration ColorConfiguration
        {
            get => _colorConfiguration;
            set
            {
                _colorConfiguration = value;
                ApplyColors();
            }
        }

        /// <summary>
        /// A value stored before any colors exist is kept and used by the repaint that follows once
        /// the configuration arrives.
        /// </summary>
        [UsedImplicitly]
        public bool IsDrawingShapeSelected
        {
            get => _isDrawingShapeSelected;
            set
            {
                _isDrawingShapeSelected = value;
                ApplyColors();
            }
        }

        protected override int LayoutId => Resource.Layout.fragment_chart_drawing_set_up_switcher;

        /// <summary>
        /// Each view property calls FindViewById on every access, so nothing is cached between
        /// repaints.
        /// </summary>
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private TextView Description => FindViewById<TextView>(Resource.Id.description);
        private ImageView DrawingShapeRing => FindViewById<ImageView>(Resource.Id.drawing_ring);
        private ImageView DrawingShapeIcon => FindViewById<ImageView>(Resource.Id.drawingIcon);
        private ImageView DefaultShapeRing => FindViewById<ImageView>(Resource.Id.default_ring);
        private ImageView DefaultShapeIcon => FindViewById<ImageView>(Resource.Id.defaultIcon);
        private View Separator => FindViewById<View>(Resource.Id.separator);
        private AppCompatButton OkButton => FindViewById<AppCompatButton>(Resource.Id.okButton);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<IChartDrawingsSetUpSwitcherViewModel>, IChartDrawingsSetUpSwitcherViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Only the description text is bound; the title gets its text once in Localize.
            bindingSet.BindProperty(this, v => v.ColorConfiguration, vm => vm.MainThreadChartColorsViewModel.Configuration, BindingMode.OneWay)
                      .BindText(Description, vm => vm.DescriptionText)
                      .BindProperty(this, v => v.IsDrawingShapeSelected, vm => vm.IsDrawingShapeSelected);

            bindingSet.BindClickAndEnability(DrawingShapeRing, vm => vm.DrawingShapeCommand)
                      .BindClickAndEnability(DefaultShapeRing, vm => vm.DefaultShapeCommand);
            bindingSet.BindClickAndEnability(OkButton, vm => vm.SubmitCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            Title.Text = LocalizedStrings.MobileStrings.Select;
            OkButton.Text = LocalizedStrings.MobileStrings.OK;
        }

        private void ApplyColors()
        {
            if (_colorConfiguration == null)
                return;

            View.SetBackgroundColor(_colorConfiguration.Background.ToAndroidColor());
            Title.SetTextColor(_colorConfiguration.MenuLabelForeground.ToAndroidColor());
            Description.SetTextColor(_colorConfiguration.MenuLabelForeground_HalfTransparent.ToAndroidColor());
            Separator.SetBackgroundColor(_colorConfiguration.OptionRingOff.ToAndroidColor());

            // Context.GetColorStateList exists only from API 23 (M), so older devices use the
            // Resources overload, and its obsolete warning is silenced just around that call.
            var ringActiveColor = Build.VERSION.SdkInt >= BuildVersionCodes.M
                ? Context.GetColorStateList(Resource.Color.mtrl_chart_drawing)
#pragma warning disable 618
                : Context.Resources.GetColorStateList(Resource.Color.mtrl_chart_drawing);
#pragma warning restore 618
            // Unselected rings and icons get flat single-color lists built from the configuration,
            // while the selected side uses the resource color state list.
            var ringInactiveColor = ColorStateList.ValueOf(_colorConfiguration.OptionRingOff.ToAndroidColor());
            var iconInactiveColor = ColorStateList.ValueOf(_colorConfiguration.MenuLabelForeground_HalfTransparent.ToAndroidColor());

            // Exactly one side is active: when IsDrawingShapeSelected is true, the drawing ring
            // and icon take the active list and the default ones take the inactive colors; false
            // swaps them.
            ImageViewCompat.SetImageTintList(DrawingShapeRing, IsDrawingShapeSelected ? ringActiveColor : ringInactiveColor);
            ImageViewCompat.SetImageTintList(DrawingShapeIcon, IsDrawingShapeSelected ? ringActiveColor : iconInactiveColor);

            ImageViewCompat.SetImageTintList(DefaultShapeRing, IsDrawingShapeSelected ? ringInactiveColor : ringActiveColor);
            ImageViewCompat.SetImageTintList(DefaultShapeIcon, IsDrawingShapeSelected ? iconInactiveColor : ringActiveColor);
        }
    }
}
