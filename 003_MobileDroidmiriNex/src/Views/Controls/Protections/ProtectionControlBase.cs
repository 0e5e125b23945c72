using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// A protection of an order: a check box titled <see cref="Title"/> turns it on, and while it
    /// is on, its price field shows; the typed price goes back to the view model, which reports a
    /// wrong price as an error under the field.
    /// </summary>
    public abstract class ProtectionControlBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : ProtectionControlBase<TView, TViewModel>
        where TViewModel : IProtectionViewModel
    {
        protected ProtectionControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.control_protection;

        protected abstract string Title { get; }

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.protectionCheckBox);

        private NumericControl PriceControl => FindViewById<NumericControl>(Resource.Id.protectionPriceControl);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindChecked(CheckBox, vm => vm.IsEnabled)
                .BindVisibility(PriceControl, vm => vm.IsEnabled)
                .BindNumericWithValidation(PriceControl, vm => vm.Price);
        }

        protected override void Localize()
        {
            base.Localize();
            CheckBox.Text = Title;
        }
    }
}
