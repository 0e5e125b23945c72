/*
 * Shows a dialog with a five-by-five grid of color circles and three buttons, and connects each
 * control to the page view model. The method overrides are called by the base dialog class.
 * CreateBindings gives each circle its own color view model from one of the five rows and wires
 * each button click to a command. Localize sets the visible texts from the localized string
 * resources. OnResume resizes the dialog every time it comes back to the foreground.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.LocalizedStrings;
using Fragment = AndroidX.Fragment.App.DialogFragment;


namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard
{
    public sealed class StandardColorPickerDialogView : BaseDialogFragment<IStandardColorPickerPageViewModel>
    {
        /// <summary>
        /// Layout resource id given to the base class, and every FindViewById id below is expected
        /// to be found in this layout.
        /// </summary>
        protected override int LayoutId => 2131427602;

        /// <summary>
        /// Each circle is named by row then column, so ColorXY gets RowViewModelX.ColorViewModelY.
        /// For example, Color34 gets RowViewModel3.ColorViewModel4. Renaming or moving a circle in
        /// the layout needs the same change in this mapping.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IStandardColorPickerPageViewModel>, IStandardColorPickerPageViewModel> bindingSet)
        {
            // The base call comes first so the bindings the base class adds stay in place before
            // this dialog's own bindings are added to the set.
            base.CreateBindings(view, bindingSet);

            // Every BindDataContext and BindClick call returns the same set, so they are chained.
            // Binding the data context lets each ColorCircleView bind its own content against the
            // single color view model it receives.
            bindingSet
                .BindDataContext(Color11, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel1)
                .BindDataContext(Color12, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel2)
                .BindDataContext(Color13, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel3)
                .BindDataContext(Color14, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel4)
                .BindDataContext(Color15, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel5)

                .BindDataContext(Color21, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel1)
                .BindDataContext(Color22, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel2)
                .BindDataContext(Color23, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel3)
                .BindDataContext(Color24, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel4)
                .BindDataContext(Color25, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel5)

                .BindDataContext(Color31, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel1)
                .BindDataContext(Color32, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel2)
                .BindDataContext(Color33, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel3)
                .BindDataContext(Color34, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel4)
                .BindDataContext(Color35, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel5)

                .BindDataContext(Color41, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel1)
                .BindDataContext(Color42, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel2)
                .BindDataContext(Color43, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel3)
                .BindDataContext(Color44, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel4)
                .BindDataContext(Color45, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel5)

                .BindDataContext(Color51, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel1)
                .BindDataContext(Color52, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel2)
                .BindDataContext(Color53, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel3)
                .BindDataContext(Color54, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel4)
                .BindDataContext(Color55, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel5)


                .BindClick(SwitchButton, vm => vm.SwitchToCustomColorPickerCommand)
                .BindClick(CancelButton, vm => vm.CancelCommand)
                .BindClick(ApplyButton, vm => vm.ApplyCommand)
                ;
        }

        /// <summary>
        /// Texts come from MobileStrings at run time rather than from the layout, so the dialog
        /// follows the current language when this override runs.
        /// </summary>
        protected override void Localize(View view)
        {
            // The base call keeps any localization the base class applies before these four texts
            // are set.
            base.Localize(view);

            Title.Text = MobileStrings.ColorDialogService_SelectColor;
            ApplyButton.Text = MobileStrings.Apply;
            CancelButton.Text = MobileStrings.Cancel;
            SwitchButton.Text = MobileStrings.Custom;
        }

        /// <summary>
        /// Runs on every resume, not just the first display, so the width is set again after the
        /// dialog returns to the foreground.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // Extension method from the miriNex extensions, called after base.OnResume so the
            // fragment has finished its own resume steps first.
            this.SetMaxAvailableWidth();
        }        
        /// <summary>
        /// Each property runs FindViewById again on every read and keeps no cached reference. It is
        /// read inside CreateBindings and Localize, which receive the created view.
        /// </summary>
        private ColorCircleView Color11 => FindViewById<ColorCircleView>(2131233433);
        private ColorCircleView Color12 => FindViewById<ColorCircleView>(2131233434);
        private ColorCircleView Color13 => FindViewById<ColorCircleView>(2131233435);
        private ColorCircleView Color14 => FindViewById<ColorCircleView>(2131233436);
        private ColorCircleView Color15 => FindViewById<ColorCircleView>(2131233437);

        private ColorCircleView Color21 => FindViewById<ColorCircleView>(2131233438);
        private ColorCircleView Color22 => FindViewById<ColorCircleView>(2131233439);
        private ColorCircleView Color23 => FindViewById<ColorCircleView>(2131233440);
        private ColorCircleView Color24 => FindViewById<ColorCircleView>(2131233441);
        private ColorCircleView Color25 =>  FindViewById<ColorCircleView>(2131233442);

        private ColorCircleView Color31 => FindViewById<ColorCircleView>(2131233443);
        private ColorCircleView Color32 => FindViewById<ColorCircleView>(2131233444);
        private ColorCircleView Color33 => FindViewById<ColorCircleView>(2131233445);
        private ColorCircleView Color34 => FindViewById<ColorCircleView>(2131233446);
        private ColorCircleView Color35 => FindViewById<ColorCircleView>(2131233447);

        private ColorCircleView Color41 => FindViewById<ColorCircleView>(2131233448);
        private ColorCircleView Color42 => FindViewById<ColorCircleView>(2131233449);
        private ColorCircleView Color43 => FindViewById<ColorCircleView>(2131233450);
        private ColorCircleView Color44 => FindViewById<ColorCircleView>(2131233451);
        private ColorCircleView Color45 => FindViewById<ColorCircleView>(2131233452);

        private ColorCircleView Color51 => FindViewById<ColorCircleView>(2131233453);
        private ColorCircleView Color52 => FindViewById<ColorCircleView>(2131233454);
        private ColorCircleView Color53 => FindViewById<ColorCircleView>(2131233455);
        private ColorCircleView Color54 => FindViewById<ColorCircleView>(2131233456);
        private ColorCircleView Color55 => FindViewById<ColorCircleView>(2131233457);

        /// <summary>
        /// The three buttons and the title use the same uncached lookup. Their ids must match the
        /// layout given by LayoutId.
        /// </summary>
        private Button SwitchButton => FindViewById<Button>(2131233430);
        private Button CancelButton => FindViewById<Button>(2131233431);
        private Button ApplyButton => FindViewById<Button>(2131233432);
        private TextView Title => FindViewById<TextView>(2131233458);
        
    }
}
