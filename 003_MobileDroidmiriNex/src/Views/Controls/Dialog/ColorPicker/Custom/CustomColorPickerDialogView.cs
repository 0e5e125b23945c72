/*
 * Provides a dialog fragment that wires the custom color-picker view model to its layout. The
 * color area, selector and scale show colors from ColorAreaViewModel. The selector's circle
 * position and the scale position bind without an explicit mode. Each recent-color circle receives
 * its own IColorViewModel as data context, and the three buttons are bound to the switch, cancel
 * and apply commands. Localize sets the visible texts, and OnResume widens the dialog each time it
 * resumes.
 */
using System.Linq.Expressions;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Core;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Core.Framework.Extension.System;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    public sealed class CustomColorPickerDialogView : BaseDialogFragment<ICustomColorPickerPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_custom_colorpicker;

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // These three bindings are one-way, so the views only display colors coming from the
            // view model.
            bindingSet.BindProperty(
                ColorArea,
                (v) => v.MainColor,
                (vm) => vm.CustomColorPickerViewModel.ColorAreaViewModel.MainColor,
                BindingMode.OneWay);
            bindingSet.BindProperty(
                ColorSelector,
                (v) => v.CurrentColor,
                (vm) => vm.CustomColorPickerViewModel.ColorAreaViewModel.CurrentColor,
                BindingMode.OneWay);
            bindingSet.BindProperty(
                ColorScale,
                (v) => v.Colors,
                (vm) => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorScale,
                BindingMode.OneWay);

            // No mode is passed here, so these position bindings use the binding set's default
            // mode rather than OneWay.
            bindingSet.BindProperty(
                ColorSelector,
                (v) => v.CirclePosition,
                (vm) => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorAreaPosition);
            bindingSet.BindProperty(
                ColorScale,
                (v) => v.Position,
                (vm) => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorScalePosition);

            // Each recent-color circle gets its own color view model as DataContext, and it binds
            // its own content from that object.
            bindingSet.BindDataContext<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel, IColorViewModel, IColorViewModel>(
                RecentColor1,
                (vm) => vm.CustomColorPickerViewModel.ColorViewModel1);
            bindingSet.BindDataContext<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel, IColorViewModel, IColorViewModel>(
                RecentColor2,
                (vm) => vm.CustomColorPickerViewModel.ColorViewModel2);
            bindingSet.BindDataContext<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel, IColorViewModel, IColorViewModel>(
                RecentColor3,
                (vm) => vm.CustomColorPickerViewModel.ColorViewModel3);
            bindingSet.BindDataContext<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel, IColorViewModel, IColorViewModel>(
                RecentColor4,
                (vm) => vm.CustomColorPickerViewModel.ColorViewModel4);
            // The fifth circle is optional. When the layout has no recent_color_5, its lookup
            // returns null and the binding is skipped.
            if (RecentColor5 is not null)
            {
                bindingSet.BindDataContext<BaseDialogFragment<ICustomColorPickerPageViewModel>, ICustomColorPickerPageViewModel, IColorViewModel, IColorViewModel>(
                    RecentColor5,
                    (vm) => vm.CustomColorPickerViewModel.ColorViewModel5);
            }

            // The buttons only forward clicks to the commands; cancelling, applying and switching
            // pickers are handled by the view model.
            bindingSet.BindClick(
                SwitchButton,
                (vm) => vm.SwitchToStandardColorPickerCommand);

            bindingSet.BindClick(
                CancelButton,
                (vm) => vm.CancelCommand);

            bindingSet.BindClick(
                ApplyButton,
                (vm) => vm.ApplyCommand);
        }

        /// <summary>
        /// Texts come from MobileStrings after the base localization. The switch button is labelled
        /// with the Default string.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            RecentlyUsed.Text = MobileStrings.RecentlyUsed;
            Title.Text = MobileStrings.ColorDialogService_SelectColor;
            ApplyButton.Text = MobileStrings.Apply;
            CancelButton.Text = MobileStrings.Cancel;
            SwitchButton.Text = MobileStrings.Default;
        }
		
		/// <summary>
		/// Runs on every resume, so the width is recalculated whenever the dialog comes back to the
		/// foreground.
		/// </summary>
		public override void OnResume()
        {
            base.OnResume();
            this.SetMaxAvailableWidth();
        }

        #region Bindings

        /// <summary>
        /// Each property looks its view up by id on every access and yields null when the layout
        /// lacks that id.
        /// </summary>
        private TextView RecentlyUsed => FindViewById<TextView>(Resource.Id.recently_used);

        private ColorAreaView ColorArea => FindViewById<ColorAreaView>(Resource.Id.color_area);

        private ColorSelectorView ColorSelector => FindViewById<ColorSelectorView>(Resource.Id.color_selector);

        private ColorScaleView ColorScale => FindViewById<ColorScaleView>(Resource.Id.color_scale);

        private ColorCircleView RecentColor1 => FindViewById<ColorCircleView>(Resource.Id.recent_color_1);

        private ColorCircleView RecentColor2 => FindViewById<ColorCircleView>(Resource.Id.recent_color_2);

        private ColorCircleView RecentColor3 => FindViewById<ColorCircleView>(Resource.Id.recent_color_3);

        private ColorCircleView RecentColor4 => FindViewById<ColorCircleView>(Resource.Id.recent_color_4);

        /// <summary>
        /// Only this circle is checked for null before binding; the other views are assumed present
        /// in the layout.
        /// </summary>
        private ColorCircleView RecentColor5 => FindViewById<ColorCircleView>(Resource.Id.recent_color_5);


        private Button SwitchButton => FindViewById<Button>(Resource.Id.switch_button);

        private Button CancelButton => FindViewById<Button>(Resource.Id.cancel_button);

        private Button ApplyButton => FindViewById<Button>(Resource.Id.apply_button);

        private TextView Title => FindViewById<TextView>(Resource.Id.title);

        #endregion
    }
}
