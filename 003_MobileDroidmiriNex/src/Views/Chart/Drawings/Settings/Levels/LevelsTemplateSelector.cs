/*
 * Splits the levels list into two row types, group headers and level rows, and gives the list
 * adapter the layout and the view holder factory for each type.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    /// <summary>
    /// Rows of the levels list: a header for each group, an editable row for each level.
    /// </summary>
    public sealed class LevelsTemplateSelector : IMvxTemplateSelector, IExtendedTemplateSelector
    {
        private const int GroupViewType = 0;
        private const int LevelViewType = 1;

        /// <summary>
        /// Anything that is not a level group, including null, is treated as a level row.
        /// </summary>
        public int GetItemViewType(object item) => item is IDrawingLevelGroupViewModel ? GroupViewType : LevelViewType;

        /// <summary>
        /// Any view type other than 0 gets the level layout and the level holder, so only these two
        /// values are expected here.
        /// </summary>
        public int GetItemLayoutId(int fromViewType) => fromViewType == GroupViewType
            ? Resource.Layout.drawing_level_group_item
            : Resource.Layout.extended_drawing_level_item;

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType) => viewType == GroupViewType
            ? (itemView, context) => new DrawingLevelGroupView(itemView, context)
            : (itemView, context) => new ExtendedDrawingLevelView(itemView, context);
    }
}
