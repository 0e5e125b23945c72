using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// A strategy as a card: its name and favourite star, under the deleted overlay, bound as a row of the list is.
    /// </summary>
    public class StrategyProviderCardItemRecyclerViewHolder : StrategyProviderListItemRecyclerViewHolder
    {
        public StrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
    }
}
