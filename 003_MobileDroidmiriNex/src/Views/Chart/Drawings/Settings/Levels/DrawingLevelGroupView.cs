/*
 * A header row for a group in the drawing levels list, showing the group's Header text and nothing
 * else.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;


namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelGroupView : BaseRecyclerViewHolder<IDrawingLevelGroupViewModel>
    {
        public DrawingLevelGroupView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDrawingLevelGroupViewModel>, IDrawingLevelGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // This is the only binding here, so the header text is the row's only per-item
            // content.
            bindingSet.BindText(HeaderTextView, vm => vm.Header);
        }

        /// <summary>
        /// Looked up by id on each access rather than stored in a field.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.textViewHeader);
    }
}
