/*
 * Binds a read-only recycler row to a value property view model. Its title and its value are shown
 * as text, and both bindings only follow the view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.Droid.miriNex.Views.Controls.Rows.Templates.ValueDetailsRow
{
    /// <summary>
    /// A row showing a value under its title, not edited here.
    /// </summary>
    public sealed class ValueDetailsRowViewHolder : BaseRecyclerViewHolder<ValuePropertyViewModel>
    {
        public ValueDetailsRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        public static int LayoutId => Resource.Layout.row_value_details;

        private TextView TitleTextView => ItemView.FindViewById<TextView>(Resource.Id.row_title);

        private TextView ValueTextView => ItemView.FindViewById<TextView>(Resource.Id.row_value);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ValuePropertyViewModel>, ValuePropertyViewModel> bindingSet)
        {
            // No binding mode is given here, unlike the two-way value field of the editable string
            // row, so nothing typed or shown goes back to the view model.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(ValueTextView, vm => vm.Value);
        }
    }
}
