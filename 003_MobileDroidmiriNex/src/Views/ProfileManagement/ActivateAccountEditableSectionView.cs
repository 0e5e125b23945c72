/*
 * Shows an editable profile section as a list of property rows with a save button, both bound to
 * an IEditableKycSectionViewModel. The base class is given the layout and list ids, and the view's
 * bindings are layered on top of the base class's bindings. The list's rows get their templates
 * from ProfilePropertiesTemplateSelector, and its items come from the view model's Properties.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Views.Controls.Rows.Templates;
using Mobile.Droid.miriNex.Views.Controls.Rows.Templates.ValueDetailsRow;
using Mobile.Droid.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections;

using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// Sets the Java type name, so layout XML can refer to this view as
    /// mirinex.ActivateAccountEditableSectionView.
    /// </summary>
    [Register("mirinex.ActivateAccountEditableSectionView")]
    public class ActivateAccountEditableSectionView : ProfileSectionViewBase<ActivateAccountEditableSectionView, IEditableKycSectionViewModel>
    {
        public ActivateAccountEditableSectionView(Context context) : base(context)
        {
        }

        public ActivateAccountEditableSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.activate_account_editable_section_view;

        protected override int PropertiesListViewId => Resource.Id.propertiesListView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActivateAccountEditableSectionView, IEditableKycSectionViewModel> bindingSet)
        {
            // Runs before this view's own bindings, so anything the base class sets up is already
            // in place.
            base.CreateBindings(bindingSet);

            // Set before the items source is bound, so rows made from the first Properties value
            // already use this selector.
            PropertiesListView.SetItemTemplateSelector(new ProfilePropertiesTemplateSelector());

            bindingSet.BindItemsSource(PropertiesListView, model => model.Properties);

            // Saving sends the edited profile; the button is disabled while a save is under way.
            SaveButton.Text = MobileStrings.Save;
            bindingSet.BindClickAndEnability(SaveButton, model => model.SaveCommand);
        }

        /// <summary>
        /// Looks the button up on every access instead of caching it.
        /// </summary>
        private Button SaveButton => FindViewById<Button>(Resource.Id.saveButton);
    }
}
