/*
 * A bindable size input that wraps a SizeEditableBindableSpinner from the control_size layout:
 * editable text plus a dropdown of predefined values, tied to the view model's size values with
 * validation. Prebind pushes the initial text, items and item styling once, and CreateBindings
 * keeps them in sync later. Item styling depends on whether the account is limited-risk and on
 * whether a dark theme was set, so SetTheme and
 * BlurTextItemsInsideEditableBindableSpinnerIfDisabled cooperate through
 * _darkThemeWasSetTemporary.
 */
using System.Linq.Expressions;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;
using Android.Views;
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.ViewModels.Converters;
using Core.Framework.Extension.System;
using Core.Binding;
using Core.Binding.Converters;
using Mobile.ViewModels;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
    [Register("mirinex.SizeControl")]
    public sealed class SizeControl : BindableView<SizeControl, ISizeViewModel>
    {
        private bool _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
        private ILtrControlsGravityService _ltrControlsGravityService;

        public SizeControl(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected sealed override int LayoutId => Resource.Layout.control_size;

        /// <summary>
        /// Passed to the length filter on the spinner's text, so at most 14 characters can be
        /// typed.
        /// </summary>
        private const int MaxTotalDigitsConstraint = 14;

        private GravityFlags TextHorizontalGravity => GravityService.GravityStart;

        /// <summary>
        /// Resolved on first use and cached in the field.
        /// </summary>
        private ILtrControlsGravityService GravityService => _ltrControlsGravityService ??= Common.Domain.Application.RootResolver.Instance.Resolve<ILtrControlsGravityService>();

        private SizeEditableBindableSpinner _editableBindableSpinner;

        private bool IsErrorMessageHidden => false;

        public sealed override InflatePriority InflatePriority => InflatePriority.High;

        public bool BlurTextItemsInsideEditableBindableSpinnerIfDisabled
        {
            get => _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
            set
            {
                _blurTextItemsInsideEditableBindableSpinnerIfDisabled = value;

                // There are three item view styles: dark-theme item views when blurring is on and
                // a dark theme was set, colored text marking disabled predefined values when
                // blurring is on otherwise, and plain text when blurring is off.
                if (_blurTextItemsInsideEditableBindableSpinnerIfDisabled)
                {
                    // Only SetTheme sets this flag, so the dark item view is chosen only if
                    // SetTheme(Theme.Dark) ran before this setter.
                    if (_darkThemeWasSetTemporary)
                    {
                        EditableBindableSpinner?.Adapter.SetItemViewCreatorForDarkTheme((inflater, dataContext, parent, layoutId) => new DarkThemeTemporaryTextSpinnerItemView(inflater, dataContext, parent, layoutId));
                        return;
                    }

                    EditableBindableSpinner?.Adapter.SetColoredTextItemView<IPredefinedSizeValueViewModel, decimal>(item => item.DisplayValue, item => item.IsDisabled, ToStringConverter<decimal>.Instance);
                    return;
                }

                EditableBindableSpinner?.Adapter.SetPlainTextItemView<IPredefinedSizeValueViewModel>(item => item.DisplayValue);
            }
        }

        public sealed override BindMode Prebind(ISizeViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Blurring is on for accounts that are not limited-risk; the binding below applies the
            // same inversion later.
            BlurTextItemsInsideEditableBindableSpinnerIfDisabled = !viewModel.IsLimitedRiskAccount;

            EditableBindableSpinner.TextHorizontalGravity = TextHorizontalGravity;

            EditableBindableSpinner.TextDirection = TextDirection.Ltr;

            // Text and items are assigned directly so the spinner shows values before the bindings
            // exist.
            EditableBindableSpinner.Text = DecimalToStringConverter.ConvertStatic(viewModel.SizeValuesViewModel.Value);

            EditableBindableSpinner.ItemsSource = viewModel.SizeValuesViewModel.PredefinedValues.Value;

            return BindMode.FirstTime;
        }

        protected sealed override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControl, ISizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindTextWithValidation(EditableBindableSpinner, vm => vm.SizeValuesViewModel.Value, vm => vm.SizeValuesViewModel.Errors[nameof(ISizeValuesViewModel.Value)],
                    DecimalToStringConverter.Instance, isErrorMessageHidden: IsErrorMessageHidden);
            bindingSet
                .BindProperty(EditableBindableSpinner, v => v.ItemsSource, vm => vm.SizeValuesViewModel.PredefinedValues.Value);

            // InvertedBooleanConverter matches the negation done in Prebind.
            bindingSet.BindProperty(this, v => v.BlurTextItemsInsideEditableBindableSpinnerIfDisabled, vm => vm.IsLimitedRiskAccount, InvertedBooleanConverter.Instance);
        }

        public void SetSecondaryColors(Color color) => EditableBindableSpinner?.SetSecondaryColors(color);

        public void SetPrimaryColors(Color color) => EditableBindableSpinner?.SetPrimaryColors(color);

        /// <summary>
        /// The spinner is found once and cached, and input filters are attached only when it is
        /// first found; a null lookup is tried again on the next access.
        /// </summary>
        private SizeEditableBindableSpinner EditableBindableSpinner
        {
            get
            {
                if (_editableBindableSpinner != null)
                {
                    return _editableBindableSpinner;
                }

                _editableBindableSpinner = FindViewById<SizeEditableBindableSpinner>(Resource.Id.size_value_editable_bindable_spinner);
                _editableBindableSpinner?.SetFilters(new IInputFilter[] { new DecimalInputFilter(27), new InputFilterLengthFilter(MaxTotalDigitsConstraint) });
                return _editableBindableSpinner;
            }
        }

        private bool _darkThemeWasSetTemporary;

        public void SetTheme(Theme value)
        {
            // The dark item view creator is installed for any theme value, as long as the spinner
            // exists and is not disposed by Android.
            if (EditableBindableSpinner != null
                && !EditableBindableSpinner.IsDisposedByAndroid())
            {
                EditableBindableSpinner.Adapter.SetItemViewCreatorForDarkTheme((inflater, dataContext, parent, layoutId) => new DarkThemeTemporaryTextSpinnerItemView(inflater, dataContext, parent, layoutId));
            }

            // Only Theme.Dark sets the flag and nothing here clears it, so after a dark theme the
            // blur setter keeps choosing dark item views.
            if (value == Theme.Dark) _darkThemeWasSetTemporary = true;
        }
    }
}
