/*
 * Shows a target's title and summary on a full-screen page by binding two text views of its layout
 * one way to the view model's Title and Summary, once the base fragment has created its own
 * bindings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Target;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// The story of a trading signal, over the screens.
    /// </summary>
    public class TargetDetailsView : BaseFullScreenFragment<TargetDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.target_details_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TargetDetailsViewModel>, TargetDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The base bindings go first; both text views are found again in the layout on each
            // read of their properties below.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(SummaryTextView, vm => vm.Summary);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.target_details_title);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.target_details_summary);
    }
}
