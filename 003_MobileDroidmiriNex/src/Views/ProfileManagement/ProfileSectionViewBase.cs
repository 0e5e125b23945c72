using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// A section of the profile whose properties are shown as the rows of a list, found in the
    /// section's layout by <see cref="PropertiesListViewId"/>.
    /// </summary>
    public abstract class ProfileSectionViewBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : ProfileSectionViewBase<TView, TViewModel>
    {
        #region Constructors

        protected ProfileSectionViewBase(Context context) : base(context)
        {
        }

        protected ProfileSectionViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        #region Properties

        protected abstract int PropertiesListViewId { get; }

        protected DecoratedRecyclerView PropertiesListView => FindViewById<DecoratedRecyclerView>(PropertiesListViewId);

        #endregion
    }
}
