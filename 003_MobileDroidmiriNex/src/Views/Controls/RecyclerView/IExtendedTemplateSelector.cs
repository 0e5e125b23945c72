using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A template selector that also names the view holder made for each view type.
    /// </summary>
    public interface IExtendedTemplateSelector
    {
        Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType);
    }
}
