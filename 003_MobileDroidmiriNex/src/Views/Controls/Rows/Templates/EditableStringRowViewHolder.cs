/*
 * Binds a recycler row to a string property view model. The title and the error are shown one way,
 * and the edit field writes the typed text back into the property's value. The error line is shown
 * or hidden depending on whether an error exists.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Views.Controls.Rows.Templates
{
    /// <summary>
    /// A text field row: its title, the value typed back into the property and the field's error.
    /// </summary>
    public sealed class EditableStringRowViewHolder : BaseRecyclerViewHolder<StringPropertyViewModel>
    {
        public EditableStringRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        public static int LayoutId => Resource.Layout.row_editable_string;

        /// <summary>
        /// Each of these properties looks its view up in the item view again on every access
        /// instead of keeping it.
        /// </summary>
        private TextView TitleTextView => ItemView.FindViewById<TextView>(Resource.Id.row_title);

        private EditText ValueEditText => ItemView.FindViewById<EditText>(Resource.Id.row_value_edit);

        private TextView ErrorTextView => ItemView.FindViewById<TextView>(Resource.Id.row_error);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<StringPropertyViewModel>, StringPropertyViewModel> bindingSet)
        {
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(ValueEditText, vm => vm.Value, BindingMode.TwoWay)
                .BindText(ErrorTextView, vm => vm.ErrorText)
                .BindVisibility(ErrorTextView, vm => vm.ErrorText, error => error != null);
        }
    }
}
