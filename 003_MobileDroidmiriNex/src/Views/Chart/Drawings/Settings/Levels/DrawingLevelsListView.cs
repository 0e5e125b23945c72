/*
 * A full-screen fragment that lists a drawing's levels in an expandable recycler view.
 * LevelsTemplateSelector chooses the row template, and the rows come from the view model's Levels
 * collection.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelsListView : BaseFullScreenFragment<IDrawingLevelsListViewModel>
    {
        protected override int LayoutId => Resource.Layout.DrawingLevelsListView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IDrawingLevelsListViewModel>, IDrawingLevelsListViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector is set before the items source is bound, so rows created from Levels
            // are built with the selector's templates.
            RecyclerView.SetItemTemplateSelector(new LevelsTemplateSelector());

            bindingSet.BindExpandableItemsSource(RecyclerView, vm => vm.Levels);
        }

        /// <summary>
        /// Looked up on the fragment's View, so it can only be used once the layout has been
        /// inflated.
        /// </summary>
        private DecoratedExpandableRecyclerView RecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.listViewDrawingLevels);
    }
}
