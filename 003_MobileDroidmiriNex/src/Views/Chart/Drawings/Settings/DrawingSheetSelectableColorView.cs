/*
 * A small bindable colour swatch for the drawing sheet. Tapping the swatch runs the view model's
 * select command. Its background is rebuilt as a ring drawable from the colour and the selected
 * flag whenever either of them changes.
 */
using System.Drawing;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.ColorPicker;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSheetSelectableColorView : BindableView<DrawingSheetSelectableColorView, IColorViewModel>
    {
        public DrawingSheetSelectableColorView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Minimum;

        public bool DoNotMoveRegion { get; }
        
        protected override int LayoutId => Resource.Layout.item_drawing_color;

        /// <summary>
        /// The swatch is looked up inside the layout named by LayoutId each time it is accessed.
        /// </summary>
        private View ColorIconView => FindViewById<View>(Resource.Id.colorIconView);

        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<DrawingSheetSelectableColorView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The combiner joins the two expressions into a tuple: Item1 is IsSelected and Item2
            // is Color, in the order the expressions are listed. The colour is converted to an
            // Android colour before the ring drawable is created, and the new drawable replaces
            // the previous background.
            bindingSet
                .BindClick(ColorIconView, vm => vm.SelectCommand)
                .BindOneWayCombining(ColorIconView, (v, tuple) => v.Background = ColorRingDrawableFactory.CreateColorRingDrawable(tuple.Item2.ToAndroidColor(), tuple.Item1), Converters.BooleanAndColorCombiner.Instance, vm => vm.IsSelected, vm => vm.Color);
        }
    }
}
