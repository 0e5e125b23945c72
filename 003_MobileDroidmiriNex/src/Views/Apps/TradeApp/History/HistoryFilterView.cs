/*
 * Binds the trade history filter view model to three dropdown spinners (sort by, type, period), a
 * From and a To date field, and a reset button, inside a full-screen fragment. Each spinner gets
 * two bindings: its option list, and its shown text, which is the selected value passed through a
 * converter. OnLayoutCreated hands the same converter instance to the spinner's adapter, so list
 * rows and the selected text read alike. The date fields show a formatted date one way and write
 * the picked date back two ways. Their surrounding layouts carry validation errors and appear only
 * for a custom period.
 */
using Android.Views;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Filter;
using Mobile.ViewModels.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class HistoryFilterView : BaseFullScreenFragment<IHistoryFilterViewModel>
    {
        protected override int LayoutId => Resource.Layout.layout_history_filter;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IHistoryFilterViewModel>, IHistoryFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // ItemsSource receives the whole option list. Text then shows the current SortBy value
            // converted to a string by the same converter the adapter uses for its rows.
            bindingSet.BindProperty(SortByMaterialSpinner, v => v.ItemsSource, vm => vm.SortByOptions).
                BindProperty(SortByMaterialSpinner, v => v.Text, vm => vm.SortBy, HistoryFilterSortByOptionsToStringConverter.Instance);
            bindingSet.BindProperty(TypeMaterialSpinner, v => v.ItemsSource, vm => vm.SortTypeOptions).
                BindProperty(TypeMaterialSpinner, v => v.Text, vm => vm.SortingType, HistoryFilterSortTypeToStringConverter.Instance);
            bindingSet.BindProperty(PeriodMaterialSpinner, v => v.ItemsSource, vm => vm.PeriodOptions).
                BindProperty(PeriodMaterialSpinner, v => v.Text, vm => vm.Period, HistoryFilterPeriodToStringConverter.Instance);

            // Each date gets two bindings. The one-way binding writes display text with a
            // two-digit day and month and a four-digit year. The two-way binding on the
            // string-named "Date" property carries the date picked in the control back to FromDate
            // or ToDate.
            bindingSet.BindOneWay(DateFromEditText, (v, value) => v.Text = "{0:dd/MM/yyyy}".Format(value), vm => vm.FromDate).
                BindProperty(DateFromEditText, "Date", vm => vm.FromDate, null, null, null, BindingMode.TwoWay).
                BindOneWay(DateToEditText, (v, value) => v.Text = "{0:dd/MM/yyyy}".Format(value), vm => vm.ToDate).
                BindProperty(DateToEditText, "Date", vm => vm.ToDate, null, null, null, BindingMode.TwoWay).
                BindError(FromMaterialDateButton, vm => vm.FromDate).
                BindError(ToMaterialDateButton, vm => vm.ToDate).
                BindVisibility(FromMaterialDateButton, vm => vm.IsCustomPeriodControlsAvailable).
                BindVisibility(ToMaterialDateButton, vm => vm.IsCustomPeriodControlsAvailable).
                BindClick(ResetDefaultButton, vm => vm.ResetDefaultCommand).
                BindInvertedVisibility(ResetDefaultButton, vm => vm.IsInDefaultState);
        }

        /// <summary>
        /// Date hints go on the TextInputLayout containers, which own the floating label, not on
        /// the edit texts.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            SortByMaterialSpinner.Hint = MobileStrings.SortBy;
            TypeMaterialSpinner.Hint = MobileStrings.Type;
            PeriodMaterialSpinner.Hint = MobileStrings.Period;
            ResetDefaultButton.Text = MobileStrings.ResetDefault;
            FromMaterialDateButton.Hint = MobileStrings.From;
            ToMaterialDateButton.Hint = MobileStrings.To;
        }

        /// <summary>
        /// Dropdown rows use the same converters as the Text bindings above, so a row and the
        /// chosen value show identical wording.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            SortByMaterialSpinner.Adapter.SetPlainTextItemView(HistoryFilterSortByOptionsToStringConverter.Instance);
            TypeMaterialSpinner.Adapter.SetPlainTextItemView(HistoryFilterSortTypeToStringConverter.Instance);
            PeriodMaterialSpinner.Adapter.SetPlainTextItemView(HistoryFilterPeriodToStringConverter.Instance);
        }

        /// <summary>
        /// Each property runs FindViewById on every access; no view is cached in a field.
        /// </summary>
        private MaterialSpinner SortByMaterialSpinner => FindViewById<MaterialSpinner>(Resource.Id.historyFilter_sortBy_materialSpinner);
        private MaterialSpinner TypeMaterialSpinner => FindViewById<MaterialSpinner>(Resource.Id.historyFilter_type_materialSpinner);
        private MaterialSpinner PeriodMaterialSpinner => FindViewById<MaterialSpinner>(Resource.Id.historyFilter_period_materialSpinner);
        private TextInputLayout FromMaterialDateButton => FindViewById<TextInputLayout>(Resource.Id.historyFilter_from_textInputLayout);
        private TextInputLayout ToMaterialDateButton => FindViewById<TextInputLayout>(Resource.Id.historyFilter_to_textInputLayout);
        private Button ResetDefaultButton => FindViewById<Button>(Resource.Id.historyFilter_resetDefault_button);
        /// <summary>
        /// EditText is typed as the base class, so it is cast down; this yields null when the
        /// layout is missing.
        /// </summary>
        private MaterialDateInputEditText? DateFromEditText => (MaterialDateInputEditText?)FromMaterialDateButton?.EditText;
        private MaterialDateInputEditText? DateToEditText => (MaterialDateInputEditText?)ToMaterialDateButton?.EditText;
    }
}
