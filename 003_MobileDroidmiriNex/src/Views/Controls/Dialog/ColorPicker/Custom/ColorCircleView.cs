/*
 * Binds a circle view inside its own layout to a colour view model: Color sets the circle's
 * background, IsSelected sets its selected state, and a tap on it runs SelectCommand.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    /// <summary>
    /// A round swatch of one picker colour: it shows the colour, is selected with it, and a tap
    /// selects it.
    /// </summary>
    [Register("mirinex.ColorCircleView")]
    public sealed class ColorCircleView : BindableView<ColorCircleView, IColorViewModel>
    {
        #region Constructors

        public ColorCircleView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        protected override int LayoutId => Resource.Layout.view_color_circle;

        private View Circle => FindViewById<View>(Resource.Id.color_circle);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ColorCircleView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Color is converted to an Android colour on each change; Selected follows IsSelected
            // one way, so a tap changes it only through the view model.
            bindingSet
                .BindClick(Circle, vm => vm.SelectCommand)
                .BindOneWay(Circle, (v, value) => v.SetBackgroundColor(value.ToAndroidColor()), vm => vm.Color)
                .BindOneWay(Circle, (v, value) => v.Selected = value, vm => vm.IsSelected);
        }
    }
}
