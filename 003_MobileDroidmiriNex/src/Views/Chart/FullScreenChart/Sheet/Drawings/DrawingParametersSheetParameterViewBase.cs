/*
 * Shared base for the sheet's parameter cells: it inflates one layout, finds the icon, divider and
 * underline in it, and binds them to a parameter view model. Subclasses call this CreateBindings
 * first and then add their own bindings to the same set. As a result each cell runs its command on
 * tap, shows its icon, shows a leading divider when it starts a group and colors its underline
 * from the selection and theme.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using Core.Binding.BindingContext;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    /// <summary>
    /// The self-referencing TParameterView constraint types the fluent binding set to the concrete
    /// subclass.
    /// </summary>
    public abstract class DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel> : BindableView<TParameterView, TParameterViewModel>
        where TParameterView : DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel>
        where TParameterViewModel : class, IDrawingParametersSheetParameterViewModel
    {
        protected DrawingParametersSheetParameterViewBase(Context context, IAttributeSet? attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.drawing_parameters_sheet_parameter_view;
        /// <summary>
        /// Looked up on each access, and the null-forgiving operator assumes the layout always
        /// contains this id.
        /// </summary>
        protected ImageView ImageView => FindViewById<ImageView>(Resource.Id.drawing_parameters_sheet_parameter_view_image_view)!;

        private View StartDividerView => FindViewById<View>(Resource.Id.drawing_parameters_sheet_parameter_view_divider)!;

        private View Underline => FindViewById<View>(Resource.Id.drawing_parameters_sheet_parameter_view_underline)!;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TParameterView, TParameterViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindClick(ImageView, vm => vm.TapCommand)
                .BindImageResourceFromId(ImageView, vm => vm.Icon, SheetDrawingParameterIconToImageIdConverter.Instance)
                .BindVisibility(StartDividerView, vm => vm.IsGroupStarter)
                .BindOneWayCombining(Underline, (v, value) => v.SetBackgroundColor(value.ToAndroidColor()), UnderlineColorCombiner.Instance,
                    v => v.IsSelected, v => v.MainThreadChartColorsViewModel.Configuration)
                .BindBackgroundToPclColor(StartDividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
        }
    }
}
