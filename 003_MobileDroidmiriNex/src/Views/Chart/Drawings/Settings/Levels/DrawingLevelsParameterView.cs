/*
 * A list row that opens the levels editor. Its title comes from localized strings, and a tap on
 * its click area runs the view model's ClickCommand.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;


namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelsParameterView : BaseRecyclerViewHolder<IDrawingLevelsParameterViewModel>
    {
        public DrawingLevelsParameterView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDrawingLevelsParameterViewModel>, IDrawingLevelsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The click is bound to a separate area view, not to the title, so the tap target
            // follows that view's bounds.
            bindingSet.BindClick(ClickArea, vm => vm.ClickCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The title is a fixed localized string set here, not a value bound from the view
            // model.
            Title.Text = MobileStrings.ChangeLevels;
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.textViewChangeLevels);

        private View ClickArea => FindViewById<View>(Resource.Id.clickAreaChangeLevels);
    }
}
